/*
 * Sets the attached camera to sort transparent objects orthographically, once per component
 * instance, including in edit mode.
 */
using UnityEngine;

[System.Serializable]
[ExecuteInEditMode]
public class RageCamera : MonoBehaviour {

    [SerializeField]
    private Camera _camera;

    private bool _started = false;

    public void OnEnable() {
        // _started stops later re-enables from repeating the setup.
        if (_started) return;
        _camera = camera;
        _camera.transparencySortMode = TransparencySortMode.Orthographic;
        _started = true;
    }
}
