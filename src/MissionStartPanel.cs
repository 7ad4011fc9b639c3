/*
 * Panel type with no members of its own; it behaves as a TabbedPanel.
 */
using UnityEngine;

public class MissionStartPanel : TabbedPanel
{
}
