/*
 * Counts down recycleTime from each enable, frozen while the game is paused or at race end. When
 * it expires, the object is destroyed if autoDestroy is set, otherwise pooled if autoRecycle is
 * set.
 */
using UnityEngine;

public class RecycleController : MonoBehaviour {

    public bool autoRecycle;
    public bool autoDestroy;
    public float recycleTime;

    private float timeTick;

    void OnEnable()
    {
        timeTick = recycleTime;
    }

	void Update () {
        //角色死亡的那一刻 直接暂停游戏 
        if (MotorbikeSimu.self.m_GameState == GameState.pause || MotorbikeSimu.self.m_GameState == GameState.raceEnd)
        {
            return;
        }

        timeTick -= Time.deltaTime;
        // With neither flag set, the timer keeps going below zero and nothing else happens.
        if (timeTick < 0)
        {
            if (autoDestroy)
            {
                Destroy(this.gameObject);
                return;
            }
            if (autoRecycle)
            {
                ObjectPool.self.addObject(this.gameObject);
            }
        }
	}
}
