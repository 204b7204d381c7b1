/*
 * Declares a callback that receives a tab position index.
 */
namespace RutorWidget
{
    public delegate void TabChangeHandler(int position);
}
