using UnityEngine;

public class CleanPlateText : InteractionTextBase
{
    public CleanPlateText() : base()
    {
    }

    public override void Awake()
    {
        base.Awake();
    }

    /// <summary>
    /// Checks run outermost first: no-interaction beats scared, scared beats sad, and only a calm
    /// player who can interact gets the plate-dependent text.
    /// </summary>
    public override void UpdateText()
    {
        if (playerInputRef.GetCanInteract())
        {
            if (!GH.PlayerHandlerRef.GetScared())
            {
                if (!GH.PlayerHandlerRef.GetSad())
                {
                    // The able lines show only while a plate is dropped. Otherwise the prompt is
                    // cleared to an empty string rather than given a refusal line.
                    if (GH.plateIsDropped)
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
                    SetSadText();
                }
            }
            else
            {
                currentText = "No!";
            }
        }
        else
        {
            currentText = "Not Now";
        }
    }

    public void SetAbleText()
    {
        // Float Random.Range includes both ends, so a roll of exactly 1.0 falls to the last line.
        // Each of the four lines gets about a quarter of the rolls.
        float rand = Random.Range(0.0f, 1.0f);

        // Only depression ratings 1 to 4 set text. Any other value leaves currentText as it was
        // after the previous update.
        int DepressionRating = GH.StatRef.GetDepressionRating();

        // CleanPlate
        if (DepressionRating == 1)
        {
            if (rand < 0.25f)
                currentText = "Clean floor";
            else if (rand < 0.5f)
                currentText = "Clean up";
            else if (rand < 0.75f)
                currentText = "Clean";
            else
                currentText = "Clean food";
        }
        else if (DepressionRating == 2)
        {
            if (rand < 0.25f)
                currentText = "Tiring";
            else if (rand < 0.5f)
                currentText = "Shattered";
            else if (rand < 0.75f)
                currentText = "Just wanted food";
            else
                currentText = "Still hungry";
        }
        else if (DepressionRating == 3)
        {
            if (rand < 0.25f)
                currentText = "Not again";
            else if (rand < 0.5f)
                currentText = "Why me?";
            else if (rand < 0.75f)
                currentText = "I give up";
            else
                currentText = "Ugh...";
        }
        else if (DepressionRating == 4)
        {
            if (rand < 0.25f)
                currentText = "She was right";
            else if (rand < 0.5f)
                currentText = "I'm the worst";
            else if (rand < 0.75f)
                currentText = "...";
            else
                currentText = "My reflection";
        }
    }

    public void SetSadText()
    {
        float rand = Random.Range(0.0f, 1.0f);
        if (rand < 0.25f)
            currentText = "My meal...";
        else if (rand < 0.5f)
            currentText = "Why...";
        else if (rand < 0.75f)
            currentText = "...";
        else
            currentText = "Fuck it";
    }

    public void SetUnableText()
    {
        currentText = string.Empty;
    }
}
