/*
 * Subclasses must report their last order in layer and take a new one, returning an int.
 */
using UnityEngine;

public abstract class SortObject : MonoBehaviour {
  public abstract int LastOrderInLayer();
  public abstract int SetOrderInLayer(int order_in_layer);
}
