/*
 * Component with empty enable, start and update hooks; it does nothing at runtime.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundTeXiao : MonoBehaviour
{
    void OnEnable()
    {

    }

    void Start()
    {

    }

    void Update()
    {

    }
}
