using UnityEngine;

public class Win : MonoBehaviour
{
    public GameObject panel;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        Player player = collision.gameObject.GetComponent<Player>();

        // Only the player shows the panel, and nothing in this class hides it again.
        if (player != null)
            panel.SetActive(true);
    }
}
