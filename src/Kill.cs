/*
 * Plays the kill clip once each time any collider enters this object's trigger.
 */
using UnityEngine;
[System.Serializable]
public class Kill : MonoBehaviour
{
    public AudioClip kill;
    
    public void OnTriggerEnter()
    {
        this.audio.PlayOneShot(kill);
    }
    
    public void Main()
    {
    }
}
