/*
 * Keeps a point total for each member of the Relationships enum and tracks which one leads as the
 * main relationship. Daily choice answers, keyed differently per theme, become point changes;
 * after every change the leader is recomputed and pushed to the narration and voice handlers. The
 * totals are created in Start only when no game is ongoing, and can be read or replaced through
 * the array getter and setter.
 */
using UnityEngine;

public class RelationshipHandler : MonoBehaviour
{
	public GameHandler GH;

	private Relationships currentMainRelationship;
	public enum Relationships
	{
		WILL, JENNY, AMY
	};

	/// <summary>
	/// One slot per Relationships value, indexed by casting the enum to int; created as three zeros
	/// by ResetRelationships.
	/// </summary>
	private int[] relationshipPoints_Array;

	public bool hasRunInit;

	private void Start ()
	{
		if (GH == null)
			GH = GameObject.Find("GameHandler").GetComponent<GameHandler>();
		ResetRelationships();
		hasRunInit = true;
	}

	public void AddRelationshipPoints (int points, Relationships person)
	{
		relationshipPoints_Array[(int)person] += points;

		// The scan starts from the current leader and switches only on a strictly higher total, so
		// ties keep the current main relationship. Example: totals 5, 7, 7 with the first as
		// leader give the second, because 7 is not above 7.
		int tempHigh = relationshipPoints_Array[(int)currentMainRelationship];
		int tempPer = (int)currentMainRelationship;
		for (int i = 0; i < relationshipPoints_Array.Length; i++)
		{
			if (relationshipPoints_Array[i] > tempHigh)
			{
				tempPer = i;
				tempHigh = relationshipPoints_Array[i];
			}
		}

		currentMainRelationship = (Relationships)tempPer;

		// Runs on every call, including zero-point ones, so narration and voice always follow the
		// current leader.
		GH.NarrationTextRef.UpdateWorkLateGeneral(currentMainRelationship);
		GH.NarrationTextRef.UpdateWorkVeryLate(currentMainRelationship);
		GH.SoundRef.VoiceRefHandler.UpdateFromRelationship(currentMainRelationship);
		Debug.Log("Added " + points + " point(s) to " + person + ", who is now at " + relationshipPoints_Array[(int)person] + ".\nMain relationship is with " + 
		          currentMainRelationship + " at " + relationshipPoints_Array[(int)currentMainRelationship] + " points.");
	}

	public void ResetRelationships ()
	{
		// Skipped while a game is ongoing, so existing totals are kept; otherwise the first enum
		// member becomes leader with all totals at zero.
		if (!GH.hasOngoingGame)
		{
			Debug.Log("Resetting relationships.");
			currentMainRelationship = Relationships.WILL;
			relationshipPoints_Array = new int[3];
		}
	}

	public void UpdatePointsFromDailyChoice (string choiceIndex, string answer)
	{
		// Other themes use keys 1 to 5, Thu and Fri, while Reality uses R_ weekday keys; unknown
		// keys only log, and answers other than A or B change nothing.
		if (GH.ThemeHandlerRef.CurrentTheme != myNamespace.Theme.REALITY)
		{
			switch (choiceIndex)
			{
			case "1":

				if (answer == "A")
					AddRelationshipPoints(4, Relationships.JENNY);
				else if (answer == "B")
				{}
				break;

			case "2":
				if (answer == "A")
					AddRelationshipPoints(4, Relationships.AMY);
				else if (answer == "B")
				{}
				break;

			case "3":
				if (answer == "A")
				{}
				else if (answer == "B")
				{}

				break;

			case "4":

				if (answer == "A")
					AddRelationshipPoints(4, Relationships.WILL);
				else if (answer == "B")
					AddRelationshipPoints(0, Relationships.WILL);
				break;

			case "5":
				if (answer == "A")
					AddRelationshipPoints(4, Relationships.JENNY);
				else if (answer == "B")
					AddRelationshipPoints(2, Relationships.AMY);
				break;

			case "Thu":
				if (answer == "A")
					AddRelationshipPoints(-1, Relationships.WILL);
				else if (answer == "B")
					AddRelationshipPoints(3, Relationships.WILL);
				break;

			case "Fri":
				if (answer == "A")
				{}
				else if (answer == "B")
				{}
				break;

			default:
				Debug.Log("The received choiceIndex was not found in UpdatePointsFromDailyChoice()");
				break;
			}
		}
		else if (GH.ThemeHandlerRef.CurrentTheme == myNamespace.Theme.REALITY)
		{
			switch (choiceIndex)
			{
			case "R_Mon":
				if (answer == "A")
					AddRelationshipPoints(-4, Relationships.WILL);
				else if (answer == "B")
				{
					AddRelationshipPoints(2, Relationships.WILL);
					AddRelationshipPoints(2, Relationships.JENNY);
				}
				break;

			case "R_Tue":
				if (answer == "A")
				{}
				else if (answer == "B")
					AddRelationshipPoints(2, Relationships.AMY);
				break;

			case "R_Wed":
				if (answer == "A")
				{}
				else if (answer == "B")
				{}
				break;
				
			case "R_Thu":
				if (answer == "A")
				{}
				else if (answer == "B")
					AddRelationshipPoints(2, Relationships.AMY);
				break;

			case "R_Fri":
				if (answer == "A")
					AddRelationshipPoints(-2, Relationships.WILL);
				else if (answer == "B")
					AddRelationshipPoints(2, Relationships.WILL);
				break;

			default:
				Debug.Log("The received choiceIndex was not found in UpdatePointsFromDailyChoice()");
				break;
			}
		}
	}

	public int GetHighestRelationshipValue ()
	{
		return relationshipPoints_Array[(int)currentMainRelationship];
	}

	public Relationships CurrentMainRelationship
	{
		get { return currentMainRelationship; }
		set { currentMainRelationship = value; }
	}

	/// <summary>
	/// Returns the live array rather than a copy, so a caller's changes alter these totals
	/// directly; the setter likewise adopts the given array.
	/// </summary>
	public int[] GetRelationshipPoints_Array ()
	{
		return relationshipPoints_Array;
	}

	public void SetRelationshipPoints_Array (int[] array)
	{
		relationshipPoints_Array = array;
	}
}
