/*
 * Runs dish washing at the kitchen sink. AddAllDirtyDish or AddLastDirtyDish lay out a dirty plate
 * and glass for entries in GH.listOfDirtyPlates. Once washing is chosen, Update spawns tap drops
 * at random intervals. Every returnInputCounterMax seconds, CleanDirtyDish swaps the newest dirty
 * pair for a clean plate and glass and drops one entry from GH.listOfDirtyPlates. When one or no
 * entries remain, the last dish is cleaned and CounterReached ends the sounds and water animation,
 * then leaves. LeaveVolume turns placedCleanDishCount into game time, stats and mental fortitude,
 * and SetTimeIncrease resets that shared count.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using myNamespace;

public class KSinkVolume : KitchenVolume
{
    protected Animator dishWaterAnim;

    public GameObject dirtyPlateCoord, dirtyGlassCoord, cleanPlateCoord, cleanGlassCoord, dishBrush;
    public GameObject tapWaterCoord;
    public GameObject StatCoord;

    /// <summary>
    /// Bounds for the random delay between tap drops, 0.3 to 0.4 seconds.
    /// </summary>
    protected float spawnTapWaterCounterMaxMax = .4f;
    protected float spawnTapWaterCounterMaxMin = .3f;

    protected float spawnTapWaterCounter;
    /// <summary>
    /// Starts at zero, so the first drop spawns on the first counted frame.
    /// </summary>
    protected float spawnTapWaterCounterMax;
    protected bool shouldCreateTapWaterDrops = true;

    protected GameObject tapWaterDropRef;

    public GameObject dishWaterLight;
    protected Animator dishWaterLightAnim;

    public GameObject dishWaterCrane;

    /// <summary>
    /// Dirty plates and glasses are added in pairs and removed in pairs from the end, so the two
    /// lists keep the same length.
    /// </summary>
    public List<GameObject> listOfPlacedDirtyPlates, listOfPlacedDirtyGlasses;

    /// <summary>
    /// Counts the dishes cleaned this session. It sets the height and sorting order of each new
    /// clean dish, and how many time rolls SetTimeIncrease makes.
    /// </summary>
    public int placedCleanDishCount;
    public List<GameObject> listOfPlacedCleanDishes;

    public override void Awake()
    {
        base.Awake();

        // Expects a child named DishWaterAnim under this volume.
        dishWaterAnim = transform.FindChild("DishWaterAnim").GetComponent<Animator>();
        dishWaterLightAnim = dishWaterLight.GetComponent<Animator>();
        placedCleanDishCount = 0;

        tapWaterDropRef = Resources.Load("Prefabs/Fluids/DishDrop") as GameObject;
    }

    public override void Start()
    {
        base.Start();
        // Each dish takes 3.7 seconds to wash.
        returnInputCounterMax = 3.7f;

        if (GH.listOfDirtyPlates.Count > 2)
        {
            // Computed once at Start. For example, six dirty plates give 3.7 * 6 / 2 = 11.1
            // seconds. Two or fewer turn text tree checks off.
            textTreeCounterMax = returnInputCounterMax * GH.listOfDirtyPlates.Count / 2;
        }
        else
        {
            shouldCheckTextTree = false;
        }
    }

    public override void Update()
    {
        // Unlike the drop plate volume, base.Update runs every frame before this volume's own
        // counting.
        base.Update();

        if (doUpdate)
        {
            returnInputCounter += Time.deltaTime;

            if (shouldCreateTapWaterDrops)
            {
                spawnTapWaterCounter += Time.deltaTime;

                if (spawnTapWaterCounter >= spawnTapWaterCounterMax)
                {
                    CreateWaterDrop();
                    spawnTapWaterCounter = 0f;
                    spawnTapWaterCounterMax = Random.Range(spawnTapWaterCounterMaxMin, spawnTapWaterCounterMaxMax);
                }
            }
            // disable water drop creation when cleaning of last dish starts
            if (shouldCreateTapWaterDrops && returnInputCounter >= 1.5 && placedCleanDishCount >= 1)
            {
                // Once at least one dish is clean, drops stop 1.5 seconds into the next wash
                // cycle. LeaveVolume turns them back on.
                shouldCreateTapWaterDrops = false;
            }

            if (returnInputCounter >= returnInputCounterMax)
            {
                // Example with three entries: the first two timeouts clean a dish and restart the
                // counter. At the third, Count is 1, so the last dish is cleaned and
                // CounterReached ends the session. With no entries left, the first timeout still
                // ends it.
                if (GH.listOfDirtyPlates.Count > 1)
                {
                    CleanDirtyDish();
                    returnInputCounter = 0f;
                }
                else
                {
                    CleanDirtyDish();

                    CounterReached();
                    returnInputCounter = 0f;
                    shouldCreateTapWaterDrops = false;
                }
            }
        }
    }

    public override bool EnteredInteractionMenu(GameObject playerGO)
    {
        if (!GH.InteractionChoiceRef.KSinkSelection.canTakeInteraction) return false;
        bool tookInteraction = base.EnteredInteractionMenu(playerGO);
        if (!tookInteraction) return false;

        // set player always to the right
        PAH.SetRightDirection();

        return true;
    }

    /////////////////////
    // Choice Selection /
    /////////////////////

    public override void ChoiceSelection(InteractionType type)
    {
        base.ChoiceSelection(type);

        // remove clean dishes from sink
        if (listOfPlacedCleanDishes.Count > 0)
        {
            // Clean dishes from an earlier wash stay in the sink until washing is chosen again.
            RemoveCleanDishes();
        }

        GH.SoundRef.SFXRef.PlaySFX(GH.SoundRef.SFXRef.washDishes, GH.SoundRef.SFXRef.washDishesVolume, 0f);

        PAH.SetAnimation(AnimState_Normal.WASH_DISHES, AnimState_Scared.NONE, AnimState_Sad.NONE, AnimState_Event.NONE);

        // Starts the water and light animators together. DishWaterEnd in CounterReached reverses
        // both.
        DishWaterStart();

        // The brush prop is hidden while washing, and LeaveVolume shows it again.
        dishBrush.SetActive(false);

        // remove interaction text
        GH.WrapperRef.GameHUDScript.TurnOffInteractionText(MyNamespace.interactionTextArray[7], false, false);
        GH.WrapperRef.GameHUDScript.TurnOffInteractionText(MyNamespace.interactionTextArray[3], false, false);
    }

    /////////////////////
    // Special Methods /
    /////////////////////


    public void CreateWaterDrop()
    {
        // Uses the integer overload of Random.Range, so each drop gets a whole-degree tilt from 60
        // to 89.
        float rotation = Random.Range(60, 90);

        GameObject newWater = Instantiate(tapWaterDropRef) as GameObject;
        // Keeps world position on parenting. It then places the drop at the tap and gives
        // BaseFluid that same point as its spawn position.
        newWater.transform.SetParent(gameObject.transform, true);
        newWater.transform.position = tapWaterCoord.transform.position;
        newWater.GetComponent<BaseFluid>().spawnPos = tapWaterCoord.transform.position;

        newWater.transform.localEulerAngles = new Vector3(0, 0, rotation);
    }

    public void AddLastDirtyDish()
    {
        // Adds only the newest entry, at the last index of GH.listOfDirtyPlates.
        AddDishWithIndex(GH.listOfDirtyPlates.Count - 1);
    }

    public void AddAllDirtyDish()
    {
        // Lays out every entry at its own index, staggering them as AddDishWithIndex describes.
        for (int i = 0; i < GH.listOfDirtyPlates.Count; i++)
        {
            AddDishWithIndex(i);
        }
    }

    /// <summary>
    /// Works from the end of the placed lists, so the most recently placed dirty pair is cleaned
    /// first. A dirty plate tagged LargePlate becomes a clean large plate, and any other becomes a
    /// small one.
    /// </summary>
    public void CleanDirtyDish()
    {
        if (listOfPlacedDirtyPlates.Count > 0)
        {
            GameObject newDish, toRemDish;

            // get the last instance pos
            toRemDish = listOfPlacedDirtyPlates[listOfPlacedDirtyPlates.Count - 1];

            // setup the plate
            if ((listOfPlacedDirtyPlates[listOfPlacedDirtyPlates.Count - 1]).CompareTag("LargePlate"))
            {
                newDish = Instantiate(Resources.Load("Prefabs/RoomAssets/Kitchen/Props/CleanLargePlate")) as GameObject;
            }
            else
            {
                newDish = Instantiate(Resources.Load("Prefabs/RoomAssets/Kitchen/Props/CleanSmallPlate")) as GameObject;
            }

            newDish.transform.SetParent(transform);

            // Odd counts nudge the clean plate right by up to 0.1, even counts left, and each sits
            // 0.15 higher. For example, the third clean plate (count 2) lands 0.3 above
            // cleanPlateCoord.
            if (placedCleanDishCount % 2 != 0)
            {
                newDish.transform.position = cleanPlateCoord.transform.position + new Vector3(Random.Range(0f, .1f), .15f * placedCleanDishCount, 0f);
            }
            else
            {
                newDish.transform.position = cleanPlateCoord.transform.position + new Vector3(Random.Range(0f, -.1f), .15f * placedCleanDishCount, 0f);
            }

            // Sorting order equals the count, so later clean dishes draw over earlier ones.
            newDish.GetComponent<SpriteRenderer>().sortingOrder = placedCleanDishCount;
            listOfPlacedCleanDishes.Add(newDish);

            // setup the glass
            newDish = Instantiate(Resources.Load("Prefabs/RoomAssets/Kitchen/Props/EmptyGlass")) as GameObject;
            newDish.transform.SetParent(transform);

            // The first four glasses alternate 0.15 left and right and rise 0.29 each. From the
            // fifth on, every glass goes to the same fixed offset (-0.6, 0.87).
            if (placedCleanDishCount < 4)
            {
                if (placedCleanDishCount % 2 != 0)
                {
                    newDish.transform.position = cleanGlassCoord.transform.position + new Vector3(.15f, .29f * placedCleanDishCount, 0f);
                }
                else
                {
                    newDish.transform.position = cleanGlassCoord.transform.position + new Vector3(-.15f, .29f * placedCleanDishCount, 0f);
                }
            }
            else
            {
                newDish.transform.position = cleanGlassCoord.transform.position + new Vector3(-.6f, .87f, 0f);
            }

            newDish.GetComponent<SpriteRenderer>().sortingOrder = placedCleanDishCount;
            listOfPlacedCleanDishes.Add(newDish);

            // remove last dirty dish and glass

            // dish
            toRemDish = listOfPlacedDirtyPlates[listOfPlacedDirtyPlates.Count - 1];
            // Each dirty plate is removed together with the last dirty glass, matching the pairs
            // AddDishWithIndex created.
            listOfPlacedDirtyPlates.Remove(toRemDish);
            Destroy(toRemDish);

            // glass
            toRemDish = listOfPlacedDirtyGlasses[listOfPlacedDirtyGlasses.Count - 1];
            listOfPlacedDirtyGlasses.Remove(toRemDish);
            Destroy(toRemDish);

            placedCleanDishCount++;

            // set the current amount of house hold dirt
            GH.listOfDirtyPlates.RemoveAt(GH.listOfDirtyPlates.Count - 1);
        }
    }

    /// <summary>
    /// Stacks dirty plates 0.1 further left per index, with a small random vertical jitter whose
    /// direction alternates. For example, index 3 sits 0.3 left, 0 to 0.1 higher, with sorting
    /// order 13.
    /// </summary>
    public void AddDishWithIndex(int index)
    {
        // add dirt plate
        GameObject newDish = Instantiate(GH.listOfDirtyPlates[index]) as GameObject;
        newDish.transform.SetParent(transform);

        // alternate up down
        if (index % 2 != 0)
        {
            newDish.transform.position = dirtyPlateCoord.transform.position + new Vector3(-.1f * index, Random.Range(0f, .1f), 0f);
        }
        else
        {
            newDish.transform.position = dirtyPlateCoord.transform.position + new Vector3(-.1f * index, Random.Range(0f, -.1f), 0f);
        }

        newDish.GetComponent<SpriteRenderer>().sortingOrder = 10 + index;

        listOfPlacedDirtyPlates.Add(newDish);

        // add empty glass
        newDish = Instantiate(Resources.Load("Prefabs/RoomAssets/Kitchen/Props/EmptyGlass")) as GameObject;
        newDish.transform.SetParent(transform);

        // alternate up down
        if (index % 2 != 0)
        {
            // Glasses alternate 0.15 left and right and rise 0.29 per index, with no cap like the
            // clean glasses have.
            newDish.transform.position = dirtyGlassCoord.transform.position + new Vector3(.15f, .29f * index, 0f);
        }
        else
        {
            newDish.transform.position = dirtyGlassCoord.transform.position + new Vector3(-.15f, .29f * index, 0f);
        }

        newDish.GetComponent<SpriteRenderer>().sortingOrder = 10 + index;
        listOfPlacedDirtyGlasses.Add(newDish);
    }

    // remove all clean dishes from sink
    public void RemoveCleanDishes()
    {
        // Iterating over a copy lets entries be removed during the loop. Entries that already
        // compare as null are skipped and left in the list.
        foreach (GameObject dish in listOfPlacedCleanDishes.ToArray())
        {
            if (dish != null)
            {
                Destroy(dish);
                listOfPlacedCleanDishes.Remove(dish);
            }
        }
    }

    public override void CounterReached()
    {
        GH.SoundRef.SFXRef.StopSFX(GH.SoundRef.SFXRef.washDishes);
        GH.SoundRef.SFXRef.PlaySFX(GH.SoundRef.SFXRef.washDishesDrain, GH.SoundRef.SFXRef.washDishesDrainVolume, 0f);

        // Puts all three animation states back to idle before leaving.
        PAH.SetAnimation(AnimState_Normal.IDLE, AnimState_Scared.IDLE, AnimState_Sad.IDLE, AnimState_Event.NONE);

        // set player always to the right
        PAH.SetRightDirection();

        DishWaterEnd();

        LeaveVolume(false);

    }

    public override void LeaveVolume(bool wasInterrupted = false)
    {
        // if cleaned dishes vis in sink - add stat hit
        SetTimeIncrease();
        // SetTimeIncrease has just summed the clean-dish rolls into timeIncrease and reset the
        // count. Leaving before any dish is clean therefore gives zero.
        GH.StatRef.StatChangeInteraction(InteractionType.K_SINK_WASH_DISHES, timeIncrease);
        GH.MentalFortitudeHandlerRef.ChangeMentalFortitude(GH.MentalFortitudeHandlerRef.doDishesMF, GH.MentalFortitudeHandlerRef.doDishesMC, playerRef, 0, true);

        // IMPORTANT!!! - place base method here! After checks have been performed!
        base.LeaveVolume(wasInterrupted);

        // Restores the brush and tap drops for the next wash.
        dishBrush.SetActive(true);

        shouldCreateTapWaterDrops = true;

        GH.AddTime(timeIncrease, true, 3f, true, null, true);
        if (!GH.EndingHandlerRef.EndingChosen)
        {
            UpdateInteractionMenues();
        }
        LeaveVolumeFinal();
    }

    public override void UpdateInteractionMenues()
    {
        if (!GH.MentalFortitudeHandlerRef.GetIsForcedSleep())
        {
            // Dish and food availability are rechecked only after a wash. Under forced sleep no
            // menus are refreshed at all.
            if (chosenIntType == InteractionType.K_SINK_WASH_DISHES)
            {
                // need to check if there are still dishes!
                GH.InteractionChoiceRef.CheckDishes();
                GH.InteractionChoiceRef.CheckPrepareFood();
            }

            base.UpdateInteractionMenues();
        }
    }

    // different for the sink
    protected override void SetTimeIncrease()
    {
        // Sets its own bounds on every call. Each clean dish adds one hour roll, here always 0,
        // and one minute roll, in seconds. For example, three dishes rolling 3, 5 and 4 minutes
        // give 720 seconds, and zero dishes give 0.
        hourModifierMax = 0;
        hourModifierMin = 0;
        minuteModifierMax = 5;
        minuteModifierMin = 3;
        timeIncrease = 0;
        for (int i = 1; i <= placedCleanDishCount; i++)
        {
            timeIncrease += (60 * 60) * Mathf.FloorToInt(Random.Range(hourModifierMin, hourModifierMax + 1)) + 60 * Mathf.FloorToInt(Random.Range(minuteModifierMin, minuteModifierMax + 1));
        }
        // Spends the count, so a second call before more dishes are cleaned yields zero.
        placedCleanDishCount = 0;
    }

    public void DishWaterStart()
    {
        // Each of these methods clears the opposite trigger first, so only the latest requested
        // water state is pending.
        dishWaterLightAnim.ResetTrigger("End");
        dishWaterLightAnim.SetTrigger("Start");

        dishWaterAnim.ResetTrigger("StopWash");
        dishWaterAnim.SetTrigger("StartWash");
    }

    public void DishWaterEnd()
    {
        dishWaterLightAnim.ResetTrigger("Start");
        dishWaterLightAnim.SetTrigger("End");

        dishWaterAnim.ResetTrigger("StartWash");
        dishWaterAnim.SetTrigger("StopWash");
    }

}
