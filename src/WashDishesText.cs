using UnityEngine;

public class WashDishesText : InteractionTextBase
{
    public WashDishesText()
        : base()
    {
    }

    public override void Awake()
    {
        base.Awake();
    }

    /// <summary>
    /// The checks run in order: interaction allowed, not scared, not sad, then whether any dirty
    /// plates exist. The first failing check picks the text.
    /// </summary>
    public override void UpdateText()
    {
        if (playerInputRef.GetCanInteract())
        {
            if (!GH.PlayerHandlerRef.GetScared())
            {
                if (!GH.PlayerHandlerRef.GetSad())
                {
                    // An empty list shows the unable lines, and a single dirty plate is enough for
                    // the able lines.
                    if (GH.listOfDirtyPlates.Count > 0)
                    {
                        SetAbleText();
                    }
                    else
                    {
                        SetUnableText();
                    }
                }
                else
                {
                    currentText = "It's too much";
                }
            }
            else
            {
                currentText = "Can't focus";
            }
        }
        else
        {
            currentText = "Not Now";
        }
    }

    public void SetAbleText()
    {
        // Float Random.Range includes 1.0, which lands on the last line of each rating.
        float rand = Random.Range(0.0f, 1.0f);

        // Lines depend on loneliness, not depression. A rating outside 1 to 4 leaves currentText
        // from the previous update.
        int LonelinessRating = GH.StatRef.GetLonelinessRating();
        // WashDishes
        if (LonelinessRating == 1)
        {
            // WashDishes
            if (rand < 0.25f)
                currentText = "Wash dishes";
            else if (rand < 0.5f)
                currentText = "Do dishes";
            else if (rand < 0.75f)
                currentText = "Wash";
            else
                currentText = "Do the dishes";
        }
        else if (LonelinessRating == 2)
        {
            // WashDishes
            if (rand < 0.25f)
                currentText = "Boring";
            else if (rand < 0.5f)
                currentText = "Tiresome";
            else if (rand < 0.75f)
                currentText = "Do dishes...";
            else
                currentText = "Wash dishes";
        }
        else if (LonelinessRating == 3)
        {
            // WashDishes
            if (rand < 0.25f)
                currentText = "Anything but this";
            else if (rand < 0.5f)
                currentText = "I can't...";
            else if (rand < 0.75f)
                currentText = "Too tired";
            else
                currentText = "Rather play games";
        }
        else if (LonelinessRating == 4)
        {
            // WashDishes
            if (rand < 0.25f)
                currentText = "Don't make me";
            else if (rand < 0.5f)
                currentText = "Rather sleep";
            else if (rand < 0.75f)
                currentText = "I feel nauseous";
            else
                currentText = "Please, no";
        }
    }

    public void SetUnableText()
    {
        float rand = Random.Range(0.0f, 1.0f);

        if (rand < 0.25f)
            currentText = "Nothing here";
        else if (rand < 0.5f)
            currentText = "No need";
        else if (rand < 0.75f)
            currentText = "No Dishes";
        else
            currentText = "Empty";
    }
}
