using UnityEngine;
using System.Collections.Generic;

public class RoadManager : MonoBehaviour
{
    public static RoadManager self;

    public string[] roadTags;

    void Awake()
    {
        self = this;
    }

    /// <summary>
    /// Adds one road piece, a random one of the road tags.
    /// </summary>
    public void generateNextRoad(List<NewRoadInfo> roadInfos)
    {
        NewRoadInfo info = new NewRoadInfo();
        info.Tag = roadTags[Random.Range(0, roadTags.Length)];
        roadInfos.Add(info);
    }
}
