using System;
using UnityEngine;


[Serializable]
public partial class Follow : MonoBehaviour
{
    public bool followTarget;
    public bool LookTarget;
    public GameObject target;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (((bool)target) && followTarget)
        {
            float auxX = target.gameObject.transform.position.x;
            Vector3 tempPosObj = gameObject.transform.position;
            tempPosObj.x = auxX;
            gameObject.transform.position = tempPosObj;
            float auxZ = (target.gameObject.transform.position.z);
            Vector3 tempPosObj1 = gameObject.transform.position;
            tempPosObj1.z = auxZ;
            gameObject.transform.position = tempPosObj1;
        }
    }
}
