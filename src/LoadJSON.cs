/*
 * Declares an empty component with only an empty public constructor and no state.
 */
using UnityEngine;

public class LoadJSON : MonoBehaviour {

	public LoadJSON() {
	}
}
