/*
 * Eases the object back to a saved rest position whenever it is not pressed. The pose is captured
 * in Awake when flagged, or by SeeToolInitialPosition. It only reaches startPos through a delayed
 * Invoke.
 */
using UnityEngine;

public class ToolController : MonoBehaviour {
	internal Vector3 initialPosition;
	internal Quaternion initialRotation;

	private Vector3 startPos;
	public bool initial_pos_flag;
	// Use this for initialization
	void Awake () {
		if(initial_pos_flag)
		{
			initialPosition = transform.localPosition;
			initialRotation = transform.localRotation;
			Invoke ("SetStartPosition", 1.0f);
		}
	}

	private void SetStartPosition()
	{
		startPos = initialPosition;
	}
	

	public bool  isPress = true;
	void Update()
	{
		if(!isPress)
		{
			// Each frame this closes 8% of the remaining x and y gap: for example, x at 10 heading
			// to 0 becomes 9.2, then 8.464.
			transform.localPosition = new Vector3 (Mathf.Lerp (transform.localPosition.x, startPos.x, 0.08f),
			                                       Mathf.Lerp (transform.localPosition.y, startPos.y, 0.08f),
			                                       transform.localPosition.z);
			transform.localRotation = initialRotation;
		}
	}

	public void OnPress(bool isPressed)
	{
		isPress = isPressed;
	}

	public void SeeToolInitialPosition()
	{
		initialPosition = transform.localPosition;
		initialRotation = transform.localRotation;
		Invoke ("SetStartPosition", 2.0f);
	}
}
