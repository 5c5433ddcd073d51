/*
 * Prepares a model hierarchy at runtime according to the mode chosen in the inspector. In def
 * mode, Awake turns every child collider into a trigger, removes its Joint and Rigidbody, and adds
 * BodyPartHealth. In setColliders mode, Start adds a MeshCollider to each renderer object that has
 * no collider. testTraverser only prints counts of children, renderers and transforms.
 */
using UnityEngine;
using CoverShooter;

public class traverseALL : MonoBehaviour
{

    public types_ whatDoYouWantToDo;

    public enum types_
    {
        def,            // default

        setColliders,
        testTraverser,
    }

    private void Awake()
    {
        if (whatDoYouWantToDo == types_.def)
        {

            // Includes colliders on this object itself, and by default only those on active
            // objects.
            Collider[] allColldiers = gameObject.transform.GetComponentsInChildren<Collider>();
            for (int a = 0; a < allColldiers.Length; a++)
            {
                allColldiers[a].isTrigger = true;
                // The Joint is removed before the Rigidbody because a Joint requires a Rigidbody
                // on the same object.
                if (allColldiers[a].gameObject.GetComponent<Joint>())
                {
                    Destroy(allColldiers[a].gameObject.GetComponent<Joint>());
                }
                if (allColldiers[a].gameObject.GetComponent<Rigidbody>())
                {
                    Destroy(allColldiers[a].gameObject.GetComponent<Rigidbody>());
                }
                allColldiers[a].gameObject.AddComponent<BodyPartHealth>();
            }
        }
    }
    void Start()
    {

        if (whatDoYouWantToDo == types_.testTraverser)
        {
            funcTraverse(transform);
        }
        else if (whatDoYouWantToDo == types_.setColliders)
        {
            int withoutCollider = 0;
            MeshRenderer[] allRenderers = gameObject.transform.GetComponentsInChildren<MeshRenderer>();
            for (int a = 0; a < allRenderers.Length; a++)
            {

                // Only renderers with no collider get a MeshCollider. withoutCollider counts them.
                if (!allRenderers[a].gameObject.GetComponent<Collider>())
                {
                    withoutCollider++;
                    try
                    {
                        allRenderers[a].gameObject.AddComponent<MeshCollider>();
                    }
                    catch
                    {
                        // If adding the MeshCollider throws, the object is moved under the child
                        // named ziddi; if there is no such child, Find returns null and the object
                        // goes to the scene root.
                        allRenderers[a].transform.parent = gameObject.transform.Find("ziddi");
                    }
                }
            }
            print(withoutCollider);
        }
    }

    void funcTraverse(Transform tr)
    {
        // Counts only the direct children of tr. The two arrays below come from this object's
        // whole hierarchy including itself, so the printed transform count is at least one.
        int children = 0;
        foreach (Transform child in tr.transform)
        {
            children++;
        }
        print(children);

        MeshRenderer[] allMesh = gameObject.transform.GetComponentsInChildren<MeshRenderer>();
        print(allMesh.Length);
        Transform[] allTransforms = gameObject.transform.GetComponentsInChildren<Transform>();
        print(allTransforms.Length);
    }


}
