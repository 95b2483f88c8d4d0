/*
 * Spawns a copy of the Triangle prefab at start, at (0, 2, 0) while the flag is true and at (5, 2,
 * 0) otherwise.
 */
using UnityEngine;

public class CreateEnemy:MonoBehaviour {

    public Transform Triangle;
    public bool kullanildimi = true;

    // Start is called before the first frame update
    private void Start() {
        CreateTriangle();
    }

    private void Update() {
       
    }



    private void CreateTriangle()
    {
        // The first call clears the flag, so any later call on the same component spawns at x = 5.
        if (kullanildimi)
        {
            Debug.Log("aa");
            Instantiate(Triangle, new Vector3(0f, 2f, 0f), Quaternion.identity);
            kullanildimi = false;
        }
        else
        {
            Instantiate(Triangle, new Vector3(5f, 2f, 0f), Quaternion.identity);
            Debug.Log("ee");
        }
    }
}
