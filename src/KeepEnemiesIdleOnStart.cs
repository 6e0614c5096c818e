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
        GameObject enemy;
        foreach (GameObject enemy_loopVariable in enemies)
        {
            enemy = enemy_loopVariable;
            Debug.Log("Times");
            ((EnemyRaycaster)enemy.gameObject.GetComponentInChildren(typeof(EnemyRaycaster))).enabled = val;
        }
    }
}
