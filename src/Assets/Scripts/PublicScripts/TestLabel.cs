using UnityEngine;

public class TestLabel : MonoBehaviour {

	public string str = "55555";
	public UILabel label;
	public int count = 0;
	// Use this for initialization
	void Start () {
		label = GameObject.Find ("Label0").GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnClick() {

		label.text = "clicked" + count;
		count++;
	}
}
