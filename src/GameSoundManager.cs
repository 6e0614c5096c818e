/*
 * While the Sound preference is 1, looks up every object tagged Enemy each frame and disables its
 * AudioSource, so enemies spawned later are silenced too. Setting the preference back does not
 * re-enable them here.
 */
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public partial class GameSoundManager : MonoBehaviour
{
    public GameObject[] guns;
    private GameObject[] enemies;
    private GameObject[] medicines;
    private GameObject[] metals;
    private GameObject[] heli;
    
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            enemies = GameObject.FindGameObjectsWithTag("Enemy");
            foreach (GameObject enemy in enemies)
            {
                ((AudioSource)enemy.gameObject.GetComponent(typeof(AudioSource))).enabled = false;
            }
            
        }
    }
}
