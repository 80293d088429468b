using System;

namespace WelroNex.Gui {
  /// <summary>
  /// The object to hold information transfered during a drag and drop operation
  /// </summary>
  public class DragObj {
    public DargType dargType;
    public System.Object Data;
    public int tagIndex;
    public int catIndex;
    public enum DargType {Category,Tag};
    /// <summary>
    /// dargType stays Category and both indices stay zero here, so they cannot mark this kind of
    /// payload.
    /// </summary>
    public DragObj( System.Object data) {
      Data=data;
    }
    /// <summary>
    /// Data stays null with this constructor.
    /// </summary>
    public DragObj( DargType _dargType, int _catIndex,int _tagIndex) {
      dargType=_dargType;
      catIndex=_catIndex;
      tagIndex=_tagIndex;
    }
  }

  /// <summary>
  /// Holds the current mouse status during a dargdrop action
  /// </summary>
  public enum DragActionState {None,Move,Copy,Merge,Delete,Text};
  public enum LABELDISPLAY {TEXT,NUMBER,None};
}
