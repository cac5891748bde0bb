/*
 * Drives an obstacle vehicle along linked splines. SetSplineControllerAndSpeed places it at a
 * spline index with a lateral shift. FixedUpdate then eases its speed toward the shared obstacle
 * speed and advances it each physics step. At a spline's end it moves to the linked next spline,
 * or deactivates if there is none. It subscribes to its current spline's recycle event so it
 * returns to the pool with that spline. Any trigger entry turns it into its pooled wreck, adding
 * score only when the player caused it.
 */
using UnityEngine;

public class ObstacleController : MonoBehaviour {

    public SplineController m_SplineController;
    private float m_CurrentShiftValue;
    private float m_TargetShiftValue;
    private float m_CurrentSpeed;
    private float m_TargetSpeed;
    private NextPoint m_PreState;
    public int m_CarIndex;
    public CharacterUtils m_CharacterUtil;

    public float score = 100;

    void Start()
    {
        if (m_CharacterUtil != null)
        {
            // Integer Random.Range excludes the upper bound, so the character index is 0–6.
            m_CharacterUtil.SetCarAndCharacter(m_CarIndex, Random.Range(0, 7));
        }
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("Player"))
        {
            MotorbikeSimu.self.m_Attribute.score += score;
        }
        ApplyDead();
    }

    void FixedUpdate()
    {
        if (m_SplineController == null)
        {
            return;
        }

        // Each step closes deltaTime × 5 of the remaining gap, e.g. 10% with a 0.02 s fixed step,
        // starting from zero after placement.
        m_CurrentSpeed = Mathf.Lerp(m_CurrentSpeed, CompeteManager.self.obstacleCarSpeed, Time.deltaTime * 5f);
        m_CurrentShiftValue = Mathf.Lerp(m_CurrentShiftValue, m_TargetShiftValue, Time.deltaTime * 5f);

        // The spline gives the next state from the previous one; m_PreState is created in
        // SetSplineControllerAndSpeed, so that call must come first.
        m_PreState = m_SplineController.GetNextPoint(m_PreState, Time.deltaTime, m_CurrentSpeed);

        // The shift uses the object's right axis from before this step's rotation is applied.
        transform.position = m_PreState.point + transform.right * m_CurrentShiftValue;
        transform.rotation = m_PreState.rotation;

        //循环机制
        if (m_PreState.isLastIndex)
        {
            if (m_SplineController.nextSplineController == null)
            {
                // Deactivated only, not handed to the pool.
                gameObject.SetActive(false);
            }
            else
            {
                SetSplineController(m_SplineController.nextSplineController);
            }
        }

    }

    /// <summary>
    /// The wreck is fetched by this object's name plus "_dead", so pooled wreck names must match.
    /// </summary>
    private void ApplyDead()
    {
        this.gameObject.SetActive(false);
        GameObject temp = ObjectPool.self.getObject(this.gameObject.name + "_dead");
        temp.transform.position = this.transform.position;
        temp.transform.rotation = this.transform.rotation;
        temp.SetActive(true);
    }

    /// <summary>
    /// 障碍物小车： 通过这个方法给m_SplineController赋值
    /// </summary>
    public void SetSplineControllerAndSpeed(SplineController sc, float speed, int index,float shift)
    {
        if (m_PreState == null)
        {
            m_PreState = new NextPoint();
        }

        m_SplineController = sc;
		AddDelegate ();
        m_TargetSpeed = speed;
        m_TargetShiftValue = shift;
        m_CurrentShiftValue = m_TargetShiftValue;
        m_CurrentSpeed = 0;
        m_PreState.nextIndex = index + 1;
        m_PreState.point = m_SplineController.GetPointByIndex(index);

        transform.position = m_PreState.point + transform.right * m_CurrentShiftValue;

        m_PreState.preTime = Time.time;
    }

    /// <summary>
    /// Unsubscribes from the old spline's recycle event before switching, so only the current
    /// spline can recycle this obstacle.
    /// </summary>
    public void SetSplineController(SplineController sc)
    {
        m_SplineController.m_SplineControllerRecycle -= Recycle;
        m_SplineController = sc;
        AddDelegate();
        // Resumes at index 10 of the new spline rather than at its first point.
        m_PreState.nextIndex = 10;
        m_PreState.preTime = Time.time;
    }
	    
	void AddDelegate()
	{
        m_SplineController.m_SplineControllerRecycle += Recycle;
    }

	/// <summary>
	/// Runs when the current spline recycles: it unsubscribes, deactivates the obstacle and hands
	/// it back to the pool.
	/// </summary>
	void Recycle()
	{
        m_SplineController.m_SplineControllerRecycle -= Recycle;
		gameObject.SetActive (false);
		ObjectPool.self.addObject(gameObject);
	}
}
