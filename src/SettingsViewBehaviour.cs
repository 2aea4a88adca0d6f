/*
 * Declares the settings view as a BaseViewBehaviour subclass that adds no members.
 */
using IxlaTra.Common;
using UnityEngine;
using UnityEngine.UI;

namespace IxlaTra.UI
{
    public class SettingsViewBehaviour : BaseViewBehaviour
    {
    }
}
