using UnityEngine;

public class dinoanimationController : MonoBehaviour
{

    public dinoanimationController()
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
