/*
 * A ScrollRect subclass adding an m_Jiantou field; Start only calls the base.
 */
using UnityEngine;
using UnityEngine.UI;
public class UI_ScrollDrag : ScrollRect {

  public GameObject m_Jiantou;

  protected override void Start()
  {
    base.Start();
  }

  void Update()
  {
  }
}
