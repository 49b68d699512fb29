/*
 * Lists the two values that a HomeWindow setting can take.
 */
namespace aMPedConfig.MenuEditor
{
  public enum HomeWindow { MYHOME, MYPLUGINS }
}
