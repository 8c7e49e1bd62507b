/*
 * Declares a MonoBehaviour subclass whose body is empty, so it adds no members.
 */
using UnityEngine;


namespace Prime31
{
	public class StoreKitEventListener : MonoBehaviour
	{
	}
}
