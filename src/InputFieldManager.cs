/*
 * Limits its InputField to decimal characters and to limit characters, and shows invalidObj while
 * invalid, which AOBCalculator sets, is true.
 */
using UnityEngine;
using UnityEngine.UI;

public class InputFieldManager : MonoBehaviour
{
    public int limit;
    public GameObject invalidObj;
    public bool invalid = true;

    void Start()
    {
        InputField inputField = GetComponent<InputField>();
        // limit is read only here, so later changes to it do not apply.
        inputField.characterValidation = InputField.CharacterValidation.Decimal;
        inputField.characterLimit = limit;
    }

    private void Update()
    {
        if(invalid)
        {
            invalidObj.SetActive(true);
        }
        else
        {
            invalidObj.SetActive(false);
        }
    }

}
