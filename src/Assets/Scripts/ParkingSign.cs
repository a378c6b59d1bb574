using UnityEngine;
using UnityEngine.UI;

public class ParkingSign : MonoBehaviour
{
    public Image parkingimg;
    public float time;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
        // The fill is full after 4 seconds, e.g. 2 s gives 0.5.
        parkingimg.fillAmount = time / 4;
    }
    private void Enable()
    {
        
    }
    /// <summary>
    /// Resets the fill so it starts empty the next time the sign is enabled.
    /// </summary>
    private void OnDisable()
    {
        parkingimg.fillAmount = 0;
        time = 0;
    }
}
