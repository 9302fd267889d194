using UnityEngine;

/// <summary>
/// Plays character voice expressions. Each call is skipped when no Audio instance exists.
/// </summary>
public class MenuCharaExpr : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
    public void UWillBePaid()
    {
        if (Audio.instance)
        {
            Audio.instance.Expression(3);
        }
    }
    public void Huhuhu()
    {
        if (Audio.instance)
        {
            Audio.instance.Expression(1);
        }
    }
}
