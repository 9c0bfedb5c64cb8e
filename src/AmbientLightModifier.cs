/*
 * CommitParameters turns the stored text into a colour, and Finalise later writes that colour to
 * RenderSettings, after which the component asks to be removed.
 */
using System.Globalization;
using UnityEngine;

// Sets the scene's ambient light; parameters "r g b".
[System.Serializable]
public class AmbientLightModifier : SceneModifier {

	private Color m_colour ;

	public override void CommitParameters() {
		string[] sValues = m_parameters.Split(' ') ;
		// Invariant culture reads '.' as the decimal point on any machine locale, and the
		// three-argument constructor sets alpha to 1.
		m_colour = new Color(float.Parse(sValues[0], CultureInfo.InvariantCulture), float.Parse(sValues[1], CultureInfo.InvariantCulture), float.Parse(sValues[2], CultureInfo.InvariantCulture)) ;
	}

	public override void Finalise() {
		RenderSettings.ambientLight = m_colour ;
	}

	public override bool DestroyAfterAdd() {
		return true ;
	}
}
