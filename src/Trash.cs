/*
 * Scores trash: while a "trashobjects" collider stays in the trigger, it raises the shared score,
 * spawns an effect, replays the label tween and hides both objects.
 */
using UnityEngine;

public class Trash : MonoBehaviour {

	public GameObject GreenTrash;
	public UILabel scoreLabel;
	public GameObject scoreIncrementEffectPool;
	public GameObject scoreIncrementEffectParentPool;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	

	}

	void OnTriggerStay(Collider other) 
	{
		if(other.gameObject.tag == "trashobjects")
		{
			Singleton<GameManager>.Instance.score++;
			GameObject effect = NGUITools.AddChild(scoreIncrementEffectParentPool,scoreIncrementEffectPool);
			effect.SetActive(true);
			scoreLabel.GetComponent<TweenScale>().ResetToBeginning();
			scoreLabel.GetComponent<TweenScale>().PlayForward();
			scoreLabel.text = Singleton<GameManager>.Instance.score.ToString();
			// The 42nd item pushes the congratulation panel and resets the score to 0.
			if(Singleton<GameManager>.Instance.score > 41)
			{
				GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.CongratulationPanel);
				Singleton<GameManager>.Instance.score = 0 ;
			}


			GreenTrash.SetActive(false);
			// Deactivating the item ends its stay callbacks, so it scores once.
			other.gameObject.SetActive(false);

			Debug.Log ("dones");
		}
	}
}
