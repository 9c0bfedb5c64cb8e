using UnityEngine;

// A component that a scene's modifiers file adds by name: Environment hands it the record's
// parameter text, then has it commit and apply them.
[System.Serializable]
public abstract class SceneModifier : MonoBehaviour {

	protected string m_parameters ;

	public void SetParameters(string sParameters) {
		m_parameters = sParameters ;
	}

	public abstract void CommitParameters() ;
	public abstract void Finalise() ;
	// True when Finalise has applied all it does, so the component can go.
	public abstract bool DestroyAfterAdd() ;
}
