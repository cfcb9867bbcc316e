/*
 * List item holding one resolution choice, parsed from its label text.
 */
using UnityEngine;
using SelraRex;

public class ResolutionSelectionOptionItem : UIListItem {

    public SpriteText Label;

    protected ResolutionType _resolution = ResolutionType.DefaultResolution;
    public ResolutionType resolution
    {
        get {
            return _resolution;
        }
    }

    /// <summary>
    /// For example, "1280x720" splits into 1280 and 720. A string that does not split into exactly
    /// two parts on x keeps the previous resolution. Non-numeric parts make int.Parse throw, and
    /// label must not be null.
    /// </summary>
    public void SetResolutionString(string label) {
        if (Label != null) {
            Label.Text = label;
        }
        if (label.Contains("x")) {
            string[] tokens = label.Split('x');
            if (tokens.Length == 2) {
                int width = int.Parse(tokens[0]);
                int height = int.Parse(tokens[1]);
                _resolution = new ResolutionType(width,height);
            }
        }
    }
}
