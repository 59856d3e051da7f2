/*
 * Sorts the sprites array into five PeopleDataGrounp groups by name substring, once at Start,
 * wrapping each sprite in a new PeopleData that carries its name.
 */
using UnityEngine;

public class PeopleChange : MonoBehaviour
{
	public PeopleDataGrounp NanZhu;
	public PeopleDataGrounp NvZhu;
	public PeopleDataGrounp NanEr;
	public PeopleDataGrounp NvEr;
	public PeopleDataGrounp Npc;
	public Sprite[] sprites;
	// Use this for initialization
	void Start()
	{
		FenZu();
	}

	private void FenZu()
	{
		// Branches are tested in order and the first match wins, so a name holding both 男主 and 女二
		// goes to NanZhu, and a name matching none goes to Npc. Each group's peoplesList must
		// exist before Start.
		foreach (var item in sprites)
		{
            if (item.name.Contains("男主"))
			{
				PeopleData peopleData = new PeopleData();
				peopleData.name = item.name;
				peopleData.sprite = item;
				NanZhu.peoplesList.Add(peopleData);
			}
            else if (item.name.Contains("女主"))
			{
				PeopleData peopleData = new PeopleData();
				peopleData.name = item.name;
				peopleData.sprite = item;
				NvZhu.peoplesList.Add(peopleData);
			}
			else if (item.name.Contains("女二"))
			{
				PeopleData peopleData = new PeopleData();
				peopleData.name = item.name;
				peopleData.sprite = item;
				NvEr.peoplesList.Add(peopleData);
			}
			else if (item.name.Contains("男二"))
			{
				PeopleData peopleData = new PeopleData();
				peopleData.name = item.name;
				peopleData.sprite = item;
				NanEr.peoplesList.Add(peopleData);
			}
            else
            {
                PeopleData peopleData = new PeopleData();
                peopleData.name = item.name;
                peopleData.sprite = item;
                Npc.peoplesList.Add(peopleData);
            }
		}
	}


}
