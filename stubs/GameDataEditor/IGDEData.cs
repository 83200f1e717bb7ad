// Stand-in of the Game Data Editor plug-in's record base, written from its callers in src/GameDataEditor.
using System.Collections.Generic;

namespace GameDataEditor
{
    public abstract class IGDEData
    {
        protected string _key;
        public string Key
        {
            get
            {
                return _key;
            }
        }

        public abstract void LoadFromDict( string dataKey, Dictionary<string,object> dict );
        public abstract void LoadFromSavedData( string dataKey );
    }
}
