using UnityEngine;

//The idea behind the different namespace files is they don't require any game objects and can just easily
//throw into any project for easier shuffling through items.

namespace myNamespace{
	public struct IntMenuSelections
	{
		public IntMenuItem[] MenuItems;
		
		public bool canTakeInteraction;
		
		/// <summary>
		/// MenuItems starts with numOfSelections null or default entries, and interaction is
		/// allowed from the start.
		/// </summary>
		public IntMenuSelections(int numOfSelections)
		{
			MenuItems = new IntMenuItem[numOfSelections];
			canTakeInteraction = true;
		}
	}
}

public class MyNamespace : MonoBehaviour {
	
	public static string[] interactionTextArray = {"Use Computer", "Go To Work", "Use Shower", "Prepare Food", "Eat", "Go To Sleep", "Clean Plate", "Wash Dishes"};
	
	#region Shuffles an array
	//Client call MyNamespace.Shuffle(array name);
	//Array must be a 1D array
	
	public static void Shuffle<T>(T[] array)
    {
		//Determine array count
        int i;
        int count = array.Length;
		//Then shuffle through all items
        for (i = 0; i < count; i++)
        {
            // Random.Range(0f, 1f) can return 1, which would give i + (count - i) = count and
            // index past the end; below 1 the pick stays in [i, count-1]. With count 5 and i 2, a
            // roll of 0.5 gives 2 + 1 = 3.
            int rand = i + (int)(Random.Range(0f, 1f) * (count - i));
            T temp = array[rand];
            array[rand] = array[i];
            array[i] = temp;
        }
    }
	#endregion
	
}
