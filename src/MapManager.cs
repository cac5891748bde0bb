/*
 * Builds the endless track as a rolling chain of pooled road segments. Start recycles any current
 * segments and places two from the start point. Each later segment starts where the previous one
 * ends, and its spline controller is linked after the previous front spline. TriggerEnd, given an
 * object inside a segment, adds one segment the first time that segment fires. The list never
 * holds more than three segments, since the oldest goes back to the pool first.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapManager : MonoBehaviour
{
    public SplineController frontSplineController;
    public static MapManager self;
    public GameObject frontRoad;
    public Transform startPoint;

    /// <summary>
    /// Filled by RoadManager just before each placement and cleared right after, so it holds no
    /// state between segments.
    /// </summary>
    private List<NewRoadInfo> roadInfos;
    private List<GameObject> curRoads;
    /// <summary>
    /// End pose of the newest segment, where the next one will be placed.
    /// </summary>
    private Vector3 nextLocation;
    private Quaternion nextRotation;

    /// <summary>
    /// Scratch fields overwritten on each use; no method relies on their values from an earlier
    /// call.
    /// </summary>
    private GameObject _roadObj;
    private StreetUtil _roadSu;
    private RoadUtil _ru;
    private int _index;
    private StreetUtil _su;
    private Vector3 _newLocation;
    private Quaternion _newRot;

    void Awake()
    {
        self = this;
        curRoads = new List<GameObject>();
        roadInfos = new List<NewRoadInfo>();
    }

    void Start()
    {
        StartInitRoads();
    }

    void StartInitRoads()
    {
        roadInfos.Clear();
        initRoads();
    }

    void initRoads()
    {
        // Recycles every current segment oldest first, calling recycleRoads on each before pooling
        // it, so a restart begins empty.
        while (curRoads.Count > 0)
        {
            _roadObj = curRoads[0];
            _roadSu = _roadObj.GetComponent<StreetUtil>();
            _roadSu.recycleRoads();
            ObjectPool.self.addObject(_roadObj);
            curRoads.RemoveAt(0);
        }
        nextLocation = startPoint.position;
        nextRotation = startPoint.rotation;

        // Only these two segments are placed up front; every later one comes from TriggerEnd.
        createRoad();
        createRoad();
    }

    void createRoad()
    {
        // The oldest segment is recycled once three exist, so the list stays at three or fewer:
        // with three, the first is pooled and the new one becomes the third.
        if (curRoads.Count >= 3)
        {
            _roadObj = curRoads[0];
            _roadSu = _roadObj.GetComponent<StreetUtil>();
            _roadSu.recycleRoads();
            ObjectPool.self.addObject(_roadObj);
            curRoads.RemoveAt(0);
        }

        // Only the first generated entry is used, so the generator must add at least one or the
        // indexing below fails.
        RoadManager.self.generateNextRoad(roadInfos);

        //生成下一段赛道
        NewRoadInfo nextRoadInfo = roadInfos[0];
        this.roadInfos.RemoveAt(0);
        _roadObj = ObjectPool.self.getObject(nextRoadInfo.Tag);
        // Kept public so other code can read the newest segment.
        frontRoad = _roadObj;

        _roadSu = _roadObj.GetComponent<StreetUtil>();
        _ru = _roadSu.myRoadUtil;
        // The old front spline links to the new one before the front reference moves, so followers
        // such as ObstacleController can move from the end of one spline onto the next.
        frontSplineController.nextSplineController = _ru.m_SplineController;
        frontSplineController = _ru.m_SplineController;

        _roadObj.transform.rotation = nextRotation;
        // The segment's RoadUtil maps the previous segment's end point to this segment's root
        // position.
        _roadObj.transform.position = _ru.translateToParentPosition(nextLocation);
        _roadObj.SetActive(true);

        // Traps are shown only on segments flagged showObstacle.
        if (_roadSu.showObstacle)
        {
            _ru.ShowTrap();
        }
        curRoads.Add(_roadObj);

        roadInfos.Clear();
        // 刷新下一段赛道信息
        this.nextLocation = _roadSu.GetEndLocation();
        this.nextRotation = _roadSu.GetEndRotation();

    }
    /// <summary>
    /// The segment is found through the given object's root, so that root must carry a StreetUtil.
    /// </summary>
    public void TriggerEnd(GameObject other)
    {
        _su = other.transform.root.GetComponent<StreetUtil>();
        // Each segment adds a new one only once; later trigger hits on it are ignored.
        if (_su.IsTriggered())
            return;

        _su.Triggered();
        createRoad();
    }
}

/// <summary>
/// Data for one segment to place: pool tag, trap tag, pose and which pickups to show. Of these,
/// MapManager reads only Tag.
/// </summary>
public class NewRoadInfo
{
    string tag;
    public string Tag
    {
        get
        {
            return this.tag;
        }

        set
        {
            this.tag = value;
        }
    }


    string trapTag;
    public string TrapTag
    {
        get { return this.trapTag; }
        set { this.trapTag = value; }
    }


    Vector3 location;
    public Vector3 Location
    {
        get { return this.location; }
        set { this.location = value; }
    }

    Quaternion rot;
    public Quaternion Rot
    {
        get { return this.rot; }
        set { this.rot = value; }
    }

    bool showCoin;
    public bool ShowCoin
    {
        get { return this.showCoin; }
        set { this.showCoin = value; }
    }

    bool showSkill;
    public bool ShowSkill
    {
        get { return this.showSkill; }
        set { this.showSkill = value; }
    }

    bool showTreasure;
    public bool ShowTreasure
    {
        get { return this.showTreasure; }
        set { this.showTreasure = value; }
    }

    bool showChest;
    public bool ShowChest
    {
        get { return this.showChest; }
        set { this.showChest = value; }
    }
		
	/// <summary>
	/// Only the trap tag is set here; the other fields keep C# defaults: null tag, zero vector,
	/// all-zero quaternion and false flags.
	/// </summary>
	public NewRoadInfo()
	{
        trapTag = null;
	}
}
