/*
 * Checks the panel through its public state, with a fresh Panel per test since xUnit builds a new
 * instance for each. Type fills the fields and runs a frame, Click fires the button's listeners
 * and runs a frame, and Focus only flags the fields.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PanelTests
{
    private readonly Panel panel = new Panel();
    private Text Shown => panel.Calculator.GetComponent<Text>();
    private float Angle => float.Parse(Shown.text);

    /// <summary>
    /// Texts are matched by position to Fields.Values, filled in the constructor as crLength,
    /// crHeight, aLength, aHeight; fewer than four texts throws.
    /// </summary>
    private void Type(params string[] texts)
    {
        int i = 0;
        foreach (InputField field in panel.Fields.Values)
        {
            field.text = texts[i++];
        }
        panel.Frame();
    }

    private void Focus(bool focused)
    {
        foreach (InputField field in panel.Fields.Values)
        {
            field.isFocused = focused;
        }
    }

    private void Click()
    {
        panel.Calculator.facingButton.onClick.Invoke();
        panel.Frame();
    }

    [Fact]
    public void AngleShowsInBlackAndIsInvalidAboveARatioOfOne()
    {
        Type("1", "2", "1", "1");
        // 30 is the arcsine of 0.5 in degrees.
        Assert.Equal(30, Angle, 0.1);
        Assert.Equal(Color.black, Shown.color);
        Type("3", "2", "1", "1");
        Assert.Equal("Invalid Angle", Shown.text);
    }

    [Fact]
    public void InvalidFieldsAreMarkedAndFocusedOnesKeepTheirState()
    {
        Type("1", "2", "1", "1");
        Focus(true);
        // The stub's decimal filter keeps "1.2.3" whole, and no text here exceeds six characters.
        Type("1.2.3", "0", "12.5", "");
        Assert.All(panel.Fields.Keys, name => Assert.False(panel.Marked(name)));
        Assert.Equal("Angle On Bow", Shown.text);
        Focus(false);
        // Focus runs no frame, so this call is what lets the behaviours see the cleared focus.
        panel.Frame();
        Assert.All(panel.Fields.Keys, name => Assert.True(panel.Marked(name)));
        Assert.Equal(Color.grey, Shown.color);
    }

    [Fact]
    public void ClickFlipsTheAngleArrowAndLabel()
    {
        Type("1", "2", "1", "1");
        Click();
        // 150 is 180 minus the 30 shown before the click.
        Assert.Equal(150, Angle, 0.1);
        // Abs accepts -180 as well, since the stub's Rotate does not wrap.
        Assert.Equal(180, Math.Abs(panel.Facing.arrow.transform.eulerAngles.y));
        Assert.Equal("Target is Facing Away", panel.Facing.text.text);
        Click();
        Assert.Equal(30, Angle, 0.1);
        Assert.Equal(0, panel.Facing.arrow.transform.eulerAngles.y);
        Assert.Equal("Target is Facing Towards", panel.Facing.text.text);
    }

    [Fact]
    public void FieldsTakeDecimalTextUpToTheLimit()
    {
        foreach (InputField field in panel.Fields.Values)
        {
            Assert.Equal(InputField.CharacterValidation.Decimal, field.characterValidation);
            Assert.Equal(6, field.characterLimit);
        }
    }
}
