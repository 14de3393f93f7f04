/*
 * Holds the static tool name that toolcontrol sets and the drawing scripts compare against.
 */
using UnityEngine;

public class paintgm : MonoBehaviour
{
    public static string toolType;
}
