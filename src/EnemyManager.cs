/*
 * Holds an array of enemy objects assigned in the inspector; it has no behaviour.
 */
using UnityEngine;

public class EnemyManager : MonoBehaviour
{
    public GameObject[] enemyCollection;
}
