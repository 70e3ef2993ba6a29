/*
 * Keeps the single kill-all pickup. ShowItemKillAll moves it to a point and shows it. KillAll,
 * which Arrow calls when the item is struck, hides it, plays its sound and calls OnDie on each
 * enemy, iterating over a copy of enamyOnSceen so the list can change while they die.
 */
using System.Collections.Generic;
using UnityEngine;

public class Manageritem : MonoBehaviour
{
    public static Manageritem instance;
    public GameObject itemKillAll;

    void Awake()
    {
        instance = this;
    }

    public void ShowItemKillAll(Vector3 position)
    {
        itemKillAll.transform.position = position;
        itemKillAll.SetActive(true);
    }

    public void KillAll()
    {
        // Hidden first, so an item dropped by one of these enemies stays.
        itemKillAll.SetActive(false);
        SoundManager.Instance.killAll.Play();
        foreach (GameObject enamy in new List<GameObject>(ManagerEnamy.instance.enamyOnSceen))
        {
            enamy.GetComponent<EnamyShoot>().OnDie();
        }
    }
}
