/*
 * One member of an EnumGUIComponent radio group. It shows its choice text and swaps its visible on
 * and off buttons to show whether it is selected. A press hands the button to the group, which
 * then sets Selected on every member.
 */
using UnityEngine;

public class EnumRadioButton : MonoBehaviour
{
    public EnumGUIComponent Group;
    public DualButton OnButton;
    public DualButton OffButton;
    public SpriteText Label;
    protected bool _selected;

    protected string _choice;

    private void ButtonPress()
    {
        // Passing itself to the group lets the group clear the other buttons as well.
        Group.SelectEnum(this);
    }

    public bool Selected
    {
        get { return _selected; }
        set
        {
            _selected = value;
            if (_selected)
            {
                OnButton.Hide2( false);
                OffButton.Hide2( true);
            }
            else
            {
                OffButton.Hide2(false);
                OnButton.Hide2( true);
            }
        }
    }

    public string Choice
    {
        get { return _choice; }
        set
        {
            _choice = value;
            Label.Text = _choice;
        }
    }

}
