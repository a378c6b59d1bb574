using UnityEngine;

public class LevelComplete : MonoBehaviour
{

    public LevelComplete()
    {
    }

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
