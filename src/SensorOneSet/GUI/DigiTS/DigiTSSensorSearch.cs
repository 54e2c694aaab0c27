/*
 * Two public search-state flags, both starting false; the class never changes them.
 */
namespace Com.DrasaRen.SensorOneSet.GUI.DigiTS
{
    public class DigiTSSensorSearch
    {
        public bool isSearchingInProcess = false;
        public bool isSearchingFirst = false;
    }
}
