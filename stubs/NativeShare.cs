// Stand-in for the phone's share sheet (the NativeShare plug-in): it prints what would be shared.
using UnityEngine;

public class NativeShare : MonoBehaviour
{
    public void Share(string url, string description, string shareText, string fileName)
    {
        Debug.Log("Share " + url + " " + description + " " + shareText + " " + fileName);
    }
}
