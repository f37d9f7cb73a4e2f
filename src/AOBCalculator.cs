/*
 * Parses four input fields each frame, flags each one's InputFieldManager as invalid when its
 * value is not positive, and, when all four are valid and none is focused, shows an angle in
 * degrees in the child Text. The angle is the arcsine of crL/crH divided by aL/aH, used as is or
 * subtracted from 180 depending on the FacingButtonManager's facing flag. Otherwise the Text shows
 * a grey placeholder.
 */
using UnityEngine;
using UnityEngine.UI;


public class AOBCalculator : MonoBehaviour
{
    public InputField crLength;
    public InputField crHeight;
    public InputField aLength;
    public InputField aHeight;
    public Button facingButton;
    private float crL, crH;
    private int aL, aH;
    public float aob;

    /// <summary>
    /// A focused field is skipped, so text still being typed is neither parsed nor counted; valid
    /// then stays below 4 and the placeholder is shown.
    /// </summary>
    private void Update()
    {
        int valid = 0;
        if (!crLength.isFocused)
        {
            // A failed parse sets crL to 0, which lands in the invalid branch, as does a zero or
            // negative entry.
            float.TryParse(crLength.text, out crL);
            if (crL > 0)
            {
                crLength.GetComponent<InputFieldManager>().invalid = false;
                valid++;
            }
            else
            {
                crLength.GetComponent<InputFieldManager>().invalid = true;
            }
        }

        if (!crHeight.isFocused)
        {
            float.TryParse(crHeight.text, out crH);
            if (crH > 0 && !crHeight.isFocused)
            {
                crHeight.GetComponent<InputFieldManager>().invalid = false;
                valid++;
            }
            else
            {
                crHeight.GetComponent<InputFieldManager>().invalid = true;
            }
        }

        if (!aLength.isFocused)
        {
            // The last two fields parse as integers, so a decimal entry such as 2.5 fails, becomes
            // 0 and counts as invalid.
            int.TryParse(aLength.text, out aL);
            if (aL > 0 && !aLength.isFocused)
            {
                aLength.GetComponent<InputFieldManager>().invalid = false;
                valid++;
            }
            else
            {
                aLength.GetComponent<InputFieldManager>().invalid = true;
            }
        }

        if (!aHeight.isFocused)
        {
            int.TryParse(aHeight.text, out aH);
            if (aH > 0 && !aHeight.isFocused)
            {
                aHeight.GetComponent<InputFieldManager>().invalid = false;
                valid++;
            }
            else
            {
                aHeight.GetComponent<InputFieldManager>().invalid = true;
            }
        }

        if (valid == 4)
        {
            Debug.Log("calculating");
            aob = Calculate();
            Text myText = GetComponentInChildren<Text>();
            // Calculate returns zero only for a facing target whose ratio is zero, and NaN for a
            // ratio above 1; both are shown as invalid.
            if (aob == 0 || float.IsNaN(aob))
            {
                myText.color = Color.red;
                myText.text = "Invalid Angle";
            }
            else
            {
                myText.color = Color.black;
                myText.text = aob.ToString();
            }
        }
        else
        {
            GetComponentInChildren<Text>().color = Color.grey;
            GetComponentInChildren<Text>().text = "Angle On Bow";
        }

        // Because of this reset, aob reads 0 whenever Update is not running.
        aob = 0;
        valid = 0;
    }
    private float Calculate()
    {
        Debug.Log(crL +" "+ crH +" "+ aL +" "+ aH );
        // 57.3 turns radians into degrees, and the float cast avoids integer division; for crL 10,
        // crH 20, aL 100, aH 100, the ratio is 0.5 and Asin gives 0.5236, about 30 degrees, or 150
        // when not facing.
        aob = 57.3f * Mathf.Asin((crL / crH) / ((float)aL / aH));
        
        if (facingButton.GetComponent<FacingButtonManager>().facing)
            return aob;
        else
            return (180 - aob);
    }
}
