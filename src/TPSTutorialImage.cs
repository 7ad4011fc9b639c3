/*
 * Animates a tutorial hint. The object rocks about z between -20 and 20 degrees at 50 degrees per
 * second, about 0.8 s per sweep. After 4 seconds, its first child's Image fades out at 2 alpha per
 * second. Once alpha reaches zero, isFinished stops every update and freezes the rotation where it
 * is.
 */
using UnityEngine;
using UnityEngine.UI;

public class TPSTutorialImage : MonoBehaviour
{
    float fadeOutTimer;
    Vector3 rockAngles;
    float fadeOutTime = 4f;
    float maxRotateValue = 20f;
    Image iconImage;
    Color iconColor;
    bool isTurningMinus;
    bool isFinished;

    void Awake()
    {
        rockAngles = Vector3.zero;
        // Requires an Image component on the first child.
        iconImage = transform.GetChild(0).GetComponent<Image>();
        // The fade starts from opaque white, which replaces the image's own color from the first
        // fade step on.
        iconColor = Color.white;
    }

    void Update()
    {
        if (isFinished == false)
        {
            fadeOutTimer += Time.deltaTime;

            if (fadeOutTimer >= fadeOutTime)
            {
                // The last step can push alpha slightly below zero; the following frame then takes
                // the else branch and finishes.
                if (iconColor.a > 0)
                {
                    iconColor.a -= Time.deltaTime * 2f;
                    iconImage.color = iconColor;
                }
                else
                {
                    isFinished = true;
                }
            }

            if (isTurningMinus)
            {
                rockAngles.z -= Time.deltaTime * 50;
                if (rockAngles.z <= -maxRotateValue)
                {
                    isTurningMinus = false;
                }
            }
            else
            {
                // Rocking starts upward from 0, since isTurningMinus begins false.
                rockAngles.z += Time.deltaTime * 50;
                if (rockAngles.z >= maxRotateValue)
                {
                    isTurningMinus = true;
                }
            }
            transform.localEulerAngles = rockAngles;
        }
    }
}
