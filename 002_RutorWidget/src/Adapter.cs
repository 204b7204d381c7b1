using AndroidX.Fragment.App;

namespace RutorWidget
{
    /// <summary>
    /// The main screen's pager: one page per tab of Statics.Tabs, titled by the tab.
    /// </summary>
    public class Adapter : FragmentStatePagerAdapter
    {
        public Adapter(FragmentManager fragmentManager) : base(fragmentManager, BehaviorResumeOnlyCurrentFragment)
        {
        }

        public override int Count => Statics.Tabs!.Count;

        public override Fragment GetItem(int position) => Statics.Tabs![position];

        public override Java.Lang.ICharSequence GetPageTitleFormatted(int position) =>
            new Java.Lang.String(Statics.Tabs![position].Title);

        /// <summary>
        /// Pages are rebuilt on every NotifyDataSetChanged, so a refreshed list shows at once.
        /// </summary>
        public override int GetItemPosition(Java.Lang.Object @object) => PositionNone;
    }
}
