/*
 * Toggles the facing flag that AOBCalculator reads, and turns an arrow and updates its label on
 * each button click.
 */
using UnityEngine;
using UnityEngine.UI;

public class FacingButtonManager : MonoBehaviour
{
    public Image arrow;
    public bool facing = true;
    public Text text;

    public void Start()
    {
        GetComponent<Button>().onClick.AddListener(OnClick);
    }

    public void OnClick()
    {
        // The +180 and -180 turns about world Y alternate, so the arrow is back where it started
        // after two clicks.
        facing = !facing;
        if(facing)
        {
            arrow.transform.Rotate(new Vector3(0, 180, 0), Space.World);
            text.text = "Target is Facing Towards";
        }
        else
        {
            arrow.transform.Rotate(new Vector3(0, -180, 0), Space.World);
            text.text = "Target is Facing Away";
        }
    }
}
