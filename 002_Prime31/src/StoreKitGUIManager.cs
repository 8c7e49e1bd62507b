/*
 * Declares a subclass of MonoBehaviourGUI that adds no members to its base.
 */
using UnityEngine;


namespace Prime31
{
	public class StoreKitGUIManager : MonoBehaviourGUI
	{
	}
}
