using UnityEngine;

public class Attribute
{
    public float score;
    public float distance;
    public float vital;
    public float maxVital = 100;
    public float energy;
    public float maxEnergy = 100;
    public int coin;
    public int resurrectCount;
}

/// <summary>
/// The player's bike: rides its spline while the race runs, faster while Up is held, and dies when
/// its vital runs out or its energy overheats.
/// </summary>
public class MotorbikeSimu : MonoBehaviour
{
    public static MotorbikeSimu self;

    public GameState m_GameState;
    public Attribute m_Attribute = new Attribute();
    public bool m_IsAccelerate;
    public bool endlessMode = true;
    public bool useGravity = true;

    public float speed;
    public float accelerateSpeed;
    public float energySpeed;
    public float hitDamage;

    private SplineController m_SplineController;
    private NextPoint m_PreState;

    void Awake()
    {
        self = this;
    }

    /// <summary>
    /// Rides spline sc from the bike's position toward its point 0.
    /// </summary>
    public void SetCurrentSplineController(SplineController sc)
    {
        m_SplineController = sc;
        m_PreState = new NextPoint();
        m_PreState.point = transform.position;
        m_PreState.rotation = transform.rotation;
        m_PreState.preTime = Time.time;
    }

    void Update()
    {
        m_IsAccelerate = m_GameState == GameState.running && Input.GetKey(KeyCode.UpArrow);
        if (m_GameState != GameState.running)
            return;

        float energyChange = m_IsAccelerate ? energySpeed * Time.deltaTime : -energySpeed * Time.deltaTime;
        m_Attribute.energy = Mathf.Clamp(m_Attribute.energy + energyChange, 0, m_Attribute.maxEnergy);

        if (m_SplineController != null)
        {
            Vector3 previous = m_PreState.point;
            m_PreState = m_SplineController.GetNextPoint(m_PreState, Time.deltaTime, m_IsAccelerate ? accelerateSpeed : speed);
            transform.position = m_PreState.point;
            transform.rotation = m_PreState.rotation;
            m_Attribute.distance += Vector3.Distance(previous, m_PreState.point);

            if (m_PreState.isLastIndex && m_SplineController.nextSplineController != null)
            {
                m_SplineController = m_SplineController.nextSplineController;
                m_PreState.nextIndex = 0;
            }
        }

        // Energy at its maximum overheats the bike.
        if (m_Attribute.energy >= m_Attribute.maxEnergy)
            Die();
    }

    public void PlayerOnTriggerEnter(Collider other)
    {
        if (other.tag == "RoadEnd")
        {
            MapManager.self.TriggerEnd(other.gameObject);
            return;
        }

        bool isCar = other.GetComponent<ObstacleController>() != null;
        if (isCar)
            Data.Self.DestroyCar++;

        if (isCar || other.GetComponent<BlockController>() != null
            || other.GetComponent<FixedRaceObstacleController>() != null)
        {
            m_Attribute.vital -= hitDamage;
            if (m_Attribute.vital <= 0)
                Die();
        }
    }

    /// <summary>
    /// Stops the bike at once and opens the fail panel.
    /// </summary>
    private void Die()
    {
        m_GameState = GameState.pause;
        RaceUIManager.self.RaceOver();
    }

    /// <summary>
    /// The countdown that follows sets the state back to running.
    /// </summary>
    public void Resurrect()
    {
        m_Attribute.vital = m_Attribute.maxVital;
        m_Attribute.energy = 0;
    }

    void OnCollisionEnter(Collision collision)
    {
        SparkParticle.self.Spark(collision.contacts[0].point, collision.contacts[0].normal);
    }
}
