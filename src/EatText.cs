using UnityEngine;

public class EatText : InteractionTextBase
{
    public EatText() : base() { }

    public override void Awake()
    {
        base.Awake();

    }

    /// <summary>
    /// The nested checks set precedence: no-interaction first, then scared, then sad, then the
    /// state of the table. The first failing check decides the text.
    /// </summary>
    public override void UpdateText()
    {
        if (playerInputRef.GetCanInteract())
        {
            if(!GH.PlayerHandlerRef.GetScared())
            {
                if (!GH.PlayerHandlerRef.GetSad())
                {
                    // With no food on the table the unable lines show. With food present, old food
                    // switches the prompt to cleaning lines instead of eating lines.
                    if (GH.foodOnTable)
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
                    currentText = "Not hungry...";
                }
            }
            else
            {
                currentText = "I can't!";
            }
        }
        else
        {
            currentText = "Not Now";
        }
    }

    public void SetAbleText()
    {
        // The roll splits into four equal buckets, and a roll of exactly 1.0 picks the last line.
        float rand = Random.Range(0.0f, 1.0f);

        // Eat
        if (rand < 0.25f)
            currentText = "Eat";
        else if (rand < 0.5f)
            currentText = "Chew down";
        else if (rand < 0.75f)
            currentText = "Eat up";
        else
            currentText = "Sit and eat";
    }

    public void SetUnableText()
    {
        float rand = Random.Range(0.0f, 1.0f);

        // No food on the table
        if (rand < 0.25f)
            currentText = "Nothing here";
        else if (rand < 0.5f)
            currentText = "Prepare first";
        else if (rand < 0.75f)
            currentText = "No meal";
        else
            currentText = "Nothing";


    }

    public void SetCleanText()
    {
        float rand = Random.Range(0.0f, 1.0f);
        // Food Exists, but expired
        if (rand < 0.25f)
            currentText = "Disgusting";
        else if (rand < 0.5f)
            currentText = "Must clean";
        else if (rand < 0.75f)
            currentText = "Clean up";
        else
            currentText = "Gross";
    }
}
