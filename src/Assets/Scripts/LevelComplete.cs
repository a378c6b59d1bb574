using UnityEngine;

/// <summary>
/// Start and Update are empty, so this component does nothing at runtime.
/// </summary>
public class LevelComplete : MonoBehaviour
{

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
