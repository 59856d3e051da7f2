/*
 * Serializable name-and-sprite entries, held in a group's list that starts empty.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class PeopleDataGrounp
{
    public List<PeopleData> peoplesList = new List<PeopleData>();
}

[System.Serializable]
public class PeopleData
{
    public string name;
    public Sprite sprite;
}
