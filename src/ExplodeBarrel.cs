/*
 * Blows up a barrel: spawns the explosion prefab at the barrel's position and rotation, plays the
 * sound when the Sound preference is 0, tells each listed enemy to die, then destroys the barrel.
 */
using UnityEngine;

[System.Serializable]
public partial class ExplodeBarrel : MonoBehaviour
{
    public GameObject explosion;
    public GameObject[] enemies;
    
    public virtual void Explode()
    {
        Instantiate(explosion, transform.position, transform.rotation);
        ExplodeSound();
        KillEnemies();
        Destroy(gameObject);
    }
    
    public virtual void KillEnemies()
    {
        foreach (GameObject enemy in enemies)
        {
            // Enemies already destroyed compare false through Unity's object equality and are
            // skipped.
            if (enemy)
            {
                enemy.gameObject.SendMessage("ApplyAnimation", "Dying", SendMessageOptions.DontRequireReceiver);
                enemy.gameObject.SendMessage("EnemyDied", false, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
    
    public virtual void ExplodeSound()
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            AudioSource.PlayClipAtPoint(audio.clip, transform.position);
        }
    }
}
