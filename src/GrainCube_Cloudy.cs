using UnityEngine;

public class GrainCube_Cloudy : MonoBehaviour
{
    float rndX, rndY, rndZ;
    Renderer myRenderer;
    Transform myParent;
    Color myColor;

    // Start is called before the first frame update
    void Start()
    {
        // Each cube needs a scene object named "container"; if none exists, Find returns null and
        // this line throws.
        myParent = GameObject.Find("container").transform;
        transform.SetParent(myParent);

        rndX = Random.Range(1f, 9f);
        rndY = Random.Range(1f, 9f);
        rndZ = 0;

        // Z scale starts at zero and Update never adds to it, so cubes stay flat.
        transform.localScale = new Vector3(0.01f, 0.01f, 0.0f);

        myRenderer = GetComponent<Renderer>();
        myColor = Random.ColorHSV(0.16f, 0.17f, 0.5f, 1f, 0.7f, 1f, 0.1f, 0.5f);
        myRenderer.material.color = myColor;
        DynamicGI.SetEmissive(myRenderer, myColor);
    }

    // Update is called once per frame
    void Update()
    {
        gameObject.transform.Rotate(new Vector3(1, 1, 1) * Time.deltaTime * Random.Range(1f, 10f));
        // Growth is per frame, not scaled by deltaTime, so cubes grow faster at higher frame
        // rates.
        gameObject.transform.localScale += new Vector3(Random.Range(0.05f, 0.25f), Random.Range(0.05f, 0.25f), 0.0f);
        transform.Translate(Vector3.forward * Time.deltaTime * 10);
    }
}
