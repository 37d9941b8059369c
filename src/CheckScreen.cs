using UnityEngine;

public class CheckScreen : MonoBehaviour 
{
public SimpleSwipe MainScreen;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	/// <summary>
	/// 3D trigger callback that records the name of the tagged screen entered.
	/// </summary>
	void OnTriggerEnter(Collider Col)
	{
	if(Col.transform.tag=="Screens")
	{
	MainScreen.MainScreen = Col.transform.name;
	}
	}
}
