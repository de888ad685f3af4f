using UnityEngine;

/// <summary>
/// Sets "_blurSizeXY" on this object's material from the Up and Down input buttons, keeping it
/// between 0 and 20.
/// </summary>
public class BlurControl : MonoBehaviour 
{
	float value;

	void Start()
    {
		value = 0f;
		// Grab the renderer and material, and apply the value
		transform.GetComponent<Renderer>().
		material.SetFloat("_blurSizeXY", value);
	}

	void Update() 
	{
		// Change the render value depending on input
		if(Input.GetButton("Up"))
        {
			// Holding Up raises the value by 1 per second, capped at 20.
			value += Time.deltaTime;
			if(value > 20)
				value = 20;
			transform.GetComponent<Renderer>().material.SetFloat("_blurSizeXY", value);
		}
        else if(Input.GetButton("Down"))
        {
			value -= Time.deltaTime;
			// The value is never above 20 here, so the modulo has no effect and only the clamp to
			// 0 applies.
			value %= 20;
			if(value < 0)
				value = 0;
			transform.GetComponent<Renderer>().material.SetFloat("_blurSizeXY", value);
		}
	}

	/// <summary>
	/// Shows the controls and the current value every GUI pass.
	/// </summary>
	void OnGUI()
    {
		// Display the current value on the canvas
		GUI.TextArea(new Rect(10f, 10f, 200f, 50f), "Press the 'Up' and 'Down' arrows " +
            "\nto interact with the blur plane" +
            "\nCurrent value: " + value);
	}
}
