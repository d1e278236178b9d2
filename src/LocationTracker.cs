/*
 * Serializable inspector data: for each character name, a list of event-name-to-location pairs,
 * held on a component that has no behavior of its own.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class CharacterLocationInfo
{
    [System.Serializable]
    public class LocationMap
    {
        [SerializeField]
        public string eventName;
        [SerializeField]
        public string location;
    }

    public string CharacterName;
    [SerializeField]
    public List<LocationMap> LocationMappings;
}

public class LocationTracker : MonoBehaviour
{
    public List<CharacterLocationInfo> LInfo;
}
