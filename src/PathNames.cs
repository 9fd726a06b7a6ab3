using UnityEngine;

public class PathNames : MonoBehaviour
{
    public string pathName;

    /// <summary>
    /// Unity serializes enums by underlying value, Primary = 0 to Senary = 5. Reordering changes
    /// what saved values mean.
    /// </summary>
    public enum PathType
    {
        Primary,
        Secondary,
        Tertiary,
        Quaternary,
        Quinary,
        Senary
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
