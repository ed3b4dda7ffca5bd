using UnityEngine;

/// <summary>
/// Each of the four lanes holds several AI dogs. Before the race one dog of each lane is picked at
/// random and left as the only active one of its lane; its index is kept in index1..index4 for
/// the scripts that address a lane's dog through its array.
/// </summary>
public class ActiveAIDogs : MonoBehaviour
{
    public GameObject[] AIDog1;
    public GameObject[] AIDog2;
    public GameObject[] AIDog3;
    public GameObject[] AIDog4;

    public static int index1, index2, index3, index4;

    // Awake, so the dogs left out are off before any of them starts.
    void Awake()
    {
        index1 = PickDog(AIDog1);
        index2 = PickDog(AIDog2);
        index3 = PickDog(AIDog3);
        index4 = PickDog(AIDog4);
    }

    int PickDog(GameObject[] lane)
    {
        int index = Random.Range(0, lane.Length);
        for (int i = 0; i < lane.Length; i++)
        {
            lane[i].SetActive(i == index);
        }
        return index;
    }
}
