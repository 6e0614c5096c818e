using UnityEngine;

[System.Serializable]
public partial class HealthRefill : MonoBehaviour
{
    public GameObject player;
    public bool[] WavesToRefill;
    
    public virtual void Start()
    {
    }
    
    /// <summary>
    /// waveNum indexes WavesToRefill directly, so a wave outside the array throws; a true entry
    /// sends HealthRefill to the player.
    /// </summary>
    public virtual void RefillChecker(int waveNum)
    {
        if (WavesToRefill[waveNum])
            player.SendMessage("HealthRefill");
    }
}
