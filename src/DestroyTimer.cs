using UnityEngine;

public class DestroyTimer : MonoBehaviour {

    float timer = 0;
    public float destroyAfter = 2;

    // Update is called once per frame
    void Update () {
        // Counts seconds of frame time. With the default, the object is removed after 2 seconds.
        timer += Time.deltaTime;
        if (timer >= destroyAfter)
            Destroy(gameObject);
	}
}
