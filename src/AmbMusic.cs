/*
 * Loops the attached audio at full volume and mutes it when anything enters the trigger.
 */
using UnityEngine;
[System.Serializable]
public class AmbMusic : MonoBehaviour
{
    public void Start()
    {
        this.audio.loop = true;
        this.audio.volume = 1;
    }
    
    public void OnTriggerEnter()
    {
        this.audio.volume = 0;
    }
    
    public void Main()
    {
    }
}
