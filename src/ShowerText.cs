using UnityEngine;

public class ShowerText : InteractionTextBase
{
    public ShowerText() : base()
    {
    }

    public override void Awake()
    {
        base.Awake();
    }


    /// <summary>
    /// The later checks overwrite the first result. Scared wins over sad, and both win over "Not
    /// Now", even when interaction is not allowed.
    /// </summary>
    public override void UpdateText()
    {
        if (playerInputRef.GetCanInteract() && !GH.PlayerHandlerRef.GetScared())
        {
            SetAbleText();
        }
        else
        {
            currentText = "Not Now";
        }
        if (GH.PlayerHandlerRef.GetSad())
        {
            currentText = "Not the cold";
        }
        if (GH.PlayerHandlerRef.GetScared())
        {
            currentText = "Shaking";
        }
    }

    public void SetAbleText()
    {
        // The roll includes 1.0, which lands in the last branch of each rating.
        float rand = Random.Range(0.0f, 1.0f);
        // Only depression ratings 1 to 4 set text. Any other value keeps the previous currentText.
        int DepressionRating = GH.StatRef.GetDepressionRating();

        if (DepressionRating == 1)
        {
            if (rand < 0.25f)
                currentText = "Take shower";
            else if (rand < 0.5f)
                currentText = "Wash up";
            else if (rand < 0.75f)
                currentText = "Enter shower";
            else
                currentText = "Get clean";

        }
        else if (DepressionRating == 2)
        {
            if (rand < 0.25f)
                currentText = "Warmth";
            else if (rand < 0.5f)
                currentText = "Get in";
            else if (rand < 0.75f)
                currentText = "Shower...";
            else
                currentText = "Heat";
        }
        else if (DepressionRating == 3)
        {
            if (rand < 0.25f)
                currentText = "I need this";
            else if (rand < 0.5f)
                currentText = "Comfort";
            else if (rand < 0.75f)
                currentText = "Forget...";
            else
                currentText = "Daydream";
        }
        else if (DepressionRating == 4)
        {
            if (rand < 0.25f)
                currentText = "Safe";
            else if (rand < 0.5f)
                currentText = "Calm down";
            else if (rand < 0.75f)
                currentText = "Release";
            else
                currentText = "Need warmth";
        }
    }

    public void SetUnableText()
    {
        float rand = Random.Range(0.0f, 1.0f);

        if (rand < 0.25f)
            currentText = "Already clean";
        else if (rand < 0.5f)
            currentText = "Don't have to";
        else if (rand < 0.75f)
            currentText = "Not right now";
        else
            currentText = "Maybe later";
    }
}
