/*
 * Loads the wagon UI prefab from Resources without instantiating it.
 */
using UnityEngine;

public static class PrefabData {
  public static GameObject GetUIWagon() {
    return (GameObject)Resources.Load("Prefab/UI/Wagon");
  }
}
