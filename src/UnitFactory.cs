/*
 * Creates units from prefabs in Resources named after the Unit enum value, so Unit.Egg loads
 * "Egg", and places them at the given pose. When facade is set, the CharacterAnimation and
 * Animator are disabled so the object is shown without animating; both components must then be
 * present.
 */
using UnityEngine;

public class UnitFactory : MonoBehaviour {
    private static string UnitToPrefabName(Unit unit)
    {
        return unit.ToString();
    }

    public static GameObject CreateUnit(Unit objectToSpawn, Vector3 position, Quaternion rotation, bool facade)
    {
        var prefab = Resources.Load<GameObject>(UnitToPrefabName(objectToSpawn));

        var obj = Instantiate<GameObject>(prefab);
        obj.transform.SetPositionAndRotation(position, rotation);

        if (facade)
        {
            var anim = obj.GetComponent<CharacterAnimation>();
            anim.enabled = false;

            var animator = obj.GetComponent<Animator>();
            animator.enabled = false;
        }

        return obj;
    }
}
