using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An empty component whose lifecycle methods do nothing.
/// </summary>
public class UI : MonoBehaviour
{
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

}
