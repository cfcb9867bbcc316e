/*
 * Battery sprite that plays one of eleven level animations for a charge given as a fraction.
 */
using UnityEngine;

public class WiiRemoteBattery : HideablePackedSprite {

    /// <summary>
    /// -1 lies outside the rounded 0 to 100 range, so the first real level always plays an
    /// animation.
    /// </summary>
    protected float previousLevel = -1;
    public float level
    {
        set {
            // The level is rounded to a whole percent, and an animation plays only when that
            // percent changes; for example, 0.857 becomes 86, which is above 80 and plays
            // Battery_90.
            value = Mathf.Round(value*100);
            if (value != previousLevel) {
                previousLevel = value;

                if (value > 90) {
                    PlayAnim("Battery_100");
                } else if (value > 80) {
                    PlayAnim("Battery_90");
                } else if (value > 70) {
                    PlayAnim("Battery_80");
                } else if (value > 60) {
                    PlayAnim("Battery_70");
                } else if (value > 50) {
                    PlayAnim("Battery_60");
                } else if (value > 40) {
                    PlayAnim("Battery_50");
                } else if (value > 30) {
                    PlayAnim("Battery_40");
                } else if (value > 20) {
                    PlayAnim("Battery_30");
                } else if (value > 10) {
                    PlayAnim("Battery_20");
                } else if (value > 5) {
                    PlayAnim("Battery_10");
                } else {
                    PlayAnim("Battery_00");
                }
            }
        }
    }
}
