/*
 * Static game-wide state shared by scripts across scenes; playTime starts at 120, so the first ad
 * only needs a little play time to pass the > 120 test.
 */
using UnityEngine;

public class GlobalVariables : MonoBehaviour
{
    public static bool invincible = false;
    public static float currentRubbleSize;
    public static float speedModifier = 1;
    public static float baseSpeed = 3;
    public static float currentDistance = 0;
    public static bool boostReady = true;
    public static bool muted = false;
    public static string adID = "YOUR_UNITY_ADS_GAME_ID";
    public static float playTime = 120f;
}
