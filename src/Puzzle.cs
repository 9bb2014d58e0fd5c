/*
 * Loops the attached audio muted, raising it to full volume when anything enters the trigger.
 */
using UnityEngine;
[System.Serializable]
public class Puzzle : MonoBehaviour
{
    public void Start()
    {
        this.audio.loop = true;
        this.audio.volume = 0;
    }
    
    public void OnTriggerEnter()
    {
        this.audio.volume = 1;
    }
    
    public void Main()
    {
    }
}
