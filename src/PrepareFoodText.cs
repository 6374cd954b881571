using UnityEngine;

public class PrepareFoodText : InteractionTextBase
{
    public PrepareFoodText() : base() { }

    public override void Awake()
    {
        base.Awake();

    }

    /// <summary>
    /// The checks run in order: interaction allowed, not scared, not sad, no dropped plate, dirty
    /// plates below maxDishStacks, canCook, then food age. The first failing check picks the text.
    /// </summary>
    public override void UpdateText()
    {
        if (playerInputRef.GetCanInteract())
        {
            if (!GH.PlayerHandlerRef.GetScared())
            {
                if (!GH.PlayerHandlerRef.GetSad())
                {
                    // If no plate has been dropped
                    if (!GH.plateIsDropped)
                    {
                        // The limit is exclusive. With maxDishStacks at 3, three dirty plates
                        // already block cooking and show the dishes lines.
                        if (GH.listOfDirtyPlates.Count < GH.maxDishStacks)
                        {
                            // When cooking is not possible, SetUnableText still chooses its lines
                            // by food age.
                            if (GH.PlayerHandlerRef.canCook)
                            {
                                if (!GH.GetFoodIsOld())
                                {
                                    SetAbleText();
                                }
                                else if (GH.GetFoodIsOld())
                                {
                                    SetCleanText();
                                }
                            }
                            else
                            {
                                SetUnableText();
                            }
                        }
                        else
                        {
                            SetDoDishesText();
                        }
                    }
                    else
                    {
                        currentText = "Clean first";
                    }
                }
                else
                {
                    currentText = "No...";
                }
            }
            else
            {
                currentText = "Terrified";
            }
        }
        else
        {
            currentText = "Not Now";
        }
    }

    public void SetDoDishesText()
    {
        float rand = Random.Range(0.0f, 1.0f);

        if (rand < 0.25f)
            currentText = "Do dishes first";
        else if (rand < 0.5f)
            currentText = "Too much dishes";
        else if (rand < 0.75f)
            currentText = "Wash dishes...";
        else
            currentText = "Ugh... dishes";
    }




    /// <summary>
    /// Once foodPrepStateSave has left NONE, the prompt is always "Continue", whatever the rating
    /// or the time of day.
    /// </summary>
    public void SetAbleText()
    {
        float rand = Random.Range(0.0f, 1.0f);

        // Check if starting point
        if (GH.foodPrepStateSave == GameHandler.foodPrepState.NONE)
        {
            // START OF COOKING
            int PhobiaRating = GH.StatRef.GetPhobiaRating();

            // PREP FOOD

            // HUNGER 1
            if (PhobiaRating == 1)
            {
                // Time of day matters only at rating 1. DAY shares the evening lines and
                // LATE_EVENING shares the night lines. Any other time-of-day value leaves
                // currentText unchanged.
                if (GH.currentTimeOfDay == GameHandler.timeOfDayEnum.MORNING)
                {
                    if (PhobiaRating == 1)
                    {
                        // PrepFoodMorning
                        if (rand < 0.25f)
                            currentText = "Prepare breakfast";
                        else if (rand < 0.5f)
                            currentText = "Make sandwich";
                        else if (rand < 0.75f)
                            currentText = "A bit hungry";
                        else
                            currentText = "Prepare food";
                    }
                }
                else if (GH.currentTimeOfDay == GameHandler.timeOfDayEnum.EVENING || GH.currentTimeOfDay == GameHandler.timeOfDayEnum.DAY)
                {
                    if (PhobiaRating == 1)
                    {
                        // PrepFoodEvening
                        if (rand < 0.25f)
                            currentText = "Prepare dinner";
                        else if (rand < 0.5f)
                            currentText = "Cook Chicken";
                        else if (rand < 0.75f)
                            currentText = "Dinner";
                        else
                            currentText = "Prepare meal";
                    }
                }
                else if (GH.currentTimeOfDay == GameHandler.timeOfDayEnum.NIGHT || GH.currentTimeOfDay == GameHandler.timeOfDayEnum.LATE_EVENING)
                {
                    if (PhobiaRating == 1)
                    {
                        // PrepFoodNight
                        if (rand < 0.25f)
                            currentText = "Half sandwich";
                        else if (rand < 0.5f)
                            currentText = "Late food";
                        else if (rand < 0.75f)
                            currentText = "A little hungry";
                        else
                            currentText = "Small meal";
                    }
                }
            }

            // HUNGER 2
            else if (PhobiaRating == 2)
            {
                // Ratings 2 to 4 ignore the time of day. A rating outside 1 to 4 keeps the
                // previous currentText.
                HungerRating2(rand);
            }

            // HUNGER 3
            else if (PhobiaRating == 3)
            {
                HungerRating3(rand);
            }

            // HUNGER 4
            else if (PhobiaRating == 4)
            {
                HungerRating4(rand);
            }
        }
        // Continue
        else
            currentText = "Continue";
    }

    /// <summary>
    /// The roll is passed in from SetAbleText and is expected in [0, 1]. It splits into four equal
    /// buckets, and 1.0 lands on the last line.
    /// </summary>
    public void HungerRating2(float rand)
    {
        // PrepFoodNormal
        if (rand < 0.25f)
            currentText = "Food!";
        else if (rand < 0.5f)
            currentText = "Need to eat";
        else if (rand < 0.75f)
            currentText = "Prepare something";
        else
            currentText = "Hungry";
    }
    public void HungerRating3(float rand)
    {
        // PrepFoodNormal
        if (rand < 0.25f)
            currentText = "Must eat";
        else if (rand < 0.5f)
            currentText = "Please let me";
        else if (rand < 0.75f)
            currentText = "This. Now.";
        else
            currentText = "Starving";
    }
    public void HungerRating4(float rand)
    {
        // PrepFoodNormal
        if (rand < 0.25f)
            currentText = "Must eat";
        else if (rand < 0.5f)
            currentText = "Hurry";
        else if (rand < 0.75f)
            currentText = "Anything!";
        else
            currentText = "I feel... Dizzy";
    }

    public void SetCleanText()
    {
        // Food Exists, but expired
        float rand = Random.Range(0.0f, 1.0f);
        if (rand < 0.25f)
            currentText = "Disgusting";
        else if (rand < 0.5f)
            currentText = "Must clean";
        else if (rand < 0.75f)
            currentText = "Clean up";
        else
            currentText = "Gross";
    }

    /// <summary>
    /// Food age decides the lines here: fresh food gives "nothing to do" lines and old food gives
    /// table-clearing lines.
    /// </summary>
    public void SetUnableText()
    {
        float rand = Random.Range(0.0f, 1.0f);

        // Food Exists
        if (!GH.GetFoodIsOld())
        {
            if (rand < 0.25f)
                currentText = "Not now";
            else if (rand < 0.5f)
                currentText = "No need";
            else if (rand < 0.75f)
                currentText = "Already done";
            else
                currentText = "Not right now";
        }
        else
        {
            if (rand < 0.25f)
                currentText = "The table...";
            else if (rand < 0.5f)
                currentText = "Clean table first";
            else if (rand < 0.75f)
                currentText = "Go to table";
            else
                currentText = "Make room on table";
        }

    }
}
