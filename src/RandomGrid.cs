/*
 * Places the player car and then each AI car on one of sixteen start slots, split into front
 * (six), middle (five) and back (five) groups. The saved race number, folded into 1, 2 or 3, picks
 * which group is filled first, so the starting area rotates from race to race. Within a group,
 * transformingCar takes slots with RemoveRandom, and the next group is used only once the one
 * before it is empty.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class RandomGrid : MonoBehaviour {

    [Header("Race Number used for Grid Sorting")]
    public int racenumbernz;
    [Space(10)]

    [Header("List of Start Position locations")]
    public Transform pos1;
	public Transform pos2;
	public Transform pos3;
	public Transform pos4;
	public Transform pos5;
	public Transform pos6;
	public Transform pos7;
	public Transform pos8;
	public Transform pos9;
	public Transform pos10;
	public Transform pos11;
	public Transform pos12;
	public Transform pos13;
	public Transform pos14;
	public Transform pos15;
	public Transform pos16;
	
	private List<Transform> frontGroupTransform = new List<Transform>();
    private List<Transform> middleGroupTransform = new List<Transform>();
    private List<Transform> backGroupTransform = new List<Transform>();

    public int championshipnumber;

    void Start()
    {

        championshipnumber = PlayerPrefs.GetInt("championshipnumber", 0);

        // Championship 0 uses the nz career count, and 1, 2 and 5 use their own counters. Any
        // other championship keeps the value set on the component.
        if (championshipnumber == 0)
        {
            racenumbernz = PlayerPrefs.GetInt("racenumbernzcareer", 0);
        }
        if (championshipnumber == 1)
        {
            racenumbernz = PlayerPrefs.GetInt("racenumbernz1", 0);
        }
        if (championshipnumber == 2)
        {
            racenumbernz = PlayerPrefs.GetInt("racenumbernz2", 0);
        }

        if (championshipnumber == 5)
        {
            racenumbernz = PlayerPrefs.GetInt("racenumbernz5", 0);
        }

        // Races 4 to 12 fold onto 1 to 3 in a cycle of three, so race 8 becomes 2. Values outside
        // 1 to 12, such as 0, are left as they are and take the default branch below.
        if(racenumbernz == 4 || racenumbernz == 7 || racenumbernz == 10)
        {
            racenumbernz = 1;
        }

        if (racenumbernz == 5 || racenumbernz == 8 || racenumbernz == 11)
        {
            racenumbernz = 2;
        }

        if (racenumbernz == 6 || racenumbernz == 9 || racenumbernz == 12)
        {
            racenumbernz = 3;
        }

		frontGroupTransform.Add (pos1);
		frontGroupTransform.Add (pos2);
		frontGroupTransform.Add (pos3);
		frontGroupTransform.Add (pos4);
		frontGroupTransform.Add (pos5);
        frontGroupTransform.Add (pos6);

        middleGroupTransform.Add(pos7);
        middleGroupTransform.Add(pos8);
        middleGroupTransform.Add(pos9);
        middleGroupTransform.Add(pos10);
        middleGroupTransform.Add(pos11);

        backGroupTransform.Add (pos12);
		backGroupTransform.Add (pos13);
		backGroupTransform.Add (pos14);
		backGroupTransform.Add (pos15);
		backGroupTransform.Add (pos16);
		
		// The player is placed before any AI car, so it always gets a slot from the first-priority
		// group. AI cars are placed in hierarchy order, which decides who gets the remaining slots
		// in each group.
		GameObject playerCar = GameObject.FindGameObjectWithTag ("Player");
        selectRandomGridPositionFromOrderedGroup(playerCar);
		
		var orderedAICars = GameObject.FindGameObjectsWithTag ("AICar")
			.OrderBy(g => g.transform.GetSiblingIndex());
		
		foreach (GameObject aiCar in orderedAICars) 
		{
            selectRandomGridPositionFromOrderedGroup(aiCar);
        }
    }
    private void selectRandomGridPositionFromOrderedGroup(GameObject car)
    {
        bool wasCarTransformed = false;
        // Case 1 fills front, middle, then back; case 2 fills middle, back, then front; anything
        // else fills back, front, then middle.
        switch (racenumbernz)
        {
            case 1:
                wasCarTransformed = transformingCar(car, frontGroupTransform, middleGroupTransform, backGroupTransform);
                break;
            case 2:
                wasCarTransformed = transformingCar(car, middleGroupTransform, backGroupTransform, frontGroupTransform);
                break;
            default:
                wasCarTransformed = transformingCar(car, backGroupTransform, frontGroupTransform, middleGroupTransform);
                break;
        }

        if (!wasCarTransformed)
        {
            Debug.LogError("Car: " + car.name + " - was not able to be positioned on track due to no transforms left");
        }
    }

    /// <summary>
    /// Only the position is copied; the car's rotation is left unchanged. Returns false once all
    /// three groups are empty, which happens from the seventeenth car on.
    /// </summary>
    private bool transformingCar(GameObject car, List<Transform> firstGroup, List<Transform> secondGroup, List<Transform> lastGroup)
    {

        if (firstGroup.Count > 0)
        {
            car.transform.position = firstGroup.RemoveRandom().transform.position;
            return true;
        }
        if (secondGroup.Count > 0)
        {
            car.transform.position = secondGroup.RemoveRandom().transform.position;
            return true;
        }
        if (lastGroup.Count > 0)
        {
            car.transform.position = lastGroup.RemoveRandom().transform.position;
            return true;
        }
        return false;
    }
}
