using UnityEngine;
using Boo.Lang;

[System.Serializable]
public partial class EnemyShoot : MonoBehaviour
{
}
