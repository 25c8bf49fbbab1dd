/*
 * Holds question and answer label references; it has no behavior itself.
 */
using UnityEngine;

public class DHQuestionLogItem : MonoBehaviour {

	public UILabel mQuestionLabel;
	public UILabel mAnswerLabel;

	void Start () {
	}
	
}
