/*
 * A breakable block: any trigger entry disables its collider and hides its visible part, then
 * activates a pooled wreck named after it plus "_dead" at the same pose. Each enable restores the
 * collider and the visible part.
 */
using UnityEngine;

public class BlockController : MonoBehaviour {
    
    public GameObject blockObj;
    

    void OnTriggerEnter()
    {
        ApplyDead();
    }

    void OnEnable()
    {
        GetComponent<Collider>().enabled = true;
        blockObj.SetActive(true);
    }

    void ApplyDead()
    {
        GetComponent<Collider>().enabled = false;
        blockObj.SetActive(false);
        GameObject temp = ObjectPool.self.getObject(this.name + "_dead");
        temp.transform.rotation = this.transform.rotation;
        temp.transform.position = this.transform.position;
        temp.SetActive(true);
    }
}
