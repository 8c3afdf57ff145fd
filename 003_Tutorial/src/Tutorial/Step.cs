using System;
using UnityEngine.AddressableAssets;

namespace Tutorial {
    [System.Serializable]
    public abstract class Step {
        public string windowKey;
        public AssetReference image;
        protected IStepTutor _tutor;

        public abstract void Start(Contexts contexts, IStepTutor tutor);

        protected void Init(IStepTutor tutor) {
            _tutor = tutor;
        }
        
        protected void Deinit() {
            _tutor = null;
        }

        public abstract void End(Contexts contexts);
    }
}
