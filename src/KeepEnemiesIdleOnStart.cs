/*
 * Enables the EnemyRaycaster under each listed enemy when EnableEnemiesToFire is called;
 * GetComponentInChildren also checks the enemy itself and takes the first match.
 */
using UnityEngine;

[System.Serializable]
public partial class KeepEnemiesIdleOnStart : MonoBehaviour
{
    public GameObject[] enemies;

    public virtual void EnableEnemiesToFire()
    {
        SetEnemies(true);
    }

    public  virtual void SetEnemies(bool val)
    {
        foreach (GameObject enemy in enemies)
        {
            Debug.Log("Times");
            ((EnemyRaycaster)enemy.gameObject.GetComponentInChildren(typeof(EnemyRaycaster))).enabled = val;
        }
    }
}
