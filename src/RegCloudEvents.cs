/*
 * Maps three static Touchmanager cloud events to the Vanlig1, Vanlig2 and Vanlig3 triggers. The
 * subscriptions last from OnEnable until OnDisable.
 */
using UnityEngine;

public class RegCloudEvents : MonoBehaviour
{

    public Animator anims;
    private void OnEnable()
    {
        Touchmanager.ClickCloud += TouchCloud;
        Touchmanager.ClickCloud2 += TouchCloud2;
        Touchmanager.ClickCloud3 += TouchCloud3;
    }

    private void OnDisable()
    {
        Touchmanager.ClickCloud -= TouchCloud;
        Touchmanager.ClickCloud2 -= TouchCloud2;
        Touchmanager.ClickCloud3 -= TouchCloud3;
    }

    void Start()
    {
        // OnEnable runs before Start, so an event that arrives before this line still uses the
        // Animator assigned in the Inspector.
        anims = gameObject.GetComponent<Animator>();
    }
    void Update()
    {

    }

    public void TouchCloud()
    {
        anims.SetTrigger("Vanlig1");
    }

    public void TouchCloud2()
    {
        anims.SetTrigger("Vanlig2");
    }

    public void TouchCloud3()
    {

        anims.SetTrigger("Vanlig3");
    }
}
