/*
 * Holds a name string and a Toggle handler behind get and set methods. The nested Builder collects
 * the same two values and copies them into a new Descriptor when Build is called.
 */
namespace Codec {
    public class Descriptor {


        private string name;
        private Toggle handler;

        public Descriptor() { }


        public string GetName() {
            return name;
        }

        public void SetName(string t) {
            name = t;
        }

        public Toggle GetHandler() {
            return handler;
        }

        public void SetHandler(Toggle t) {
            handler = t;
        }




        /// <summary>
        /// Each Build call creates a separate Descriptor with the name and handler last set on this
        /// builder; a value that was never set stays null.
        /// </summary>
        public class Builder {

            private string name;
            private Toggle handler;


            public Builder() { }

            public Builder WithName(string input) {
                name = input;
                return this;
            }

            public Builder WithHandler(Toggle input) {
                handler = input;
                return this;
            }

            public Descriptor Build() {
                Descriptor obj = new Descriptor();
                obj.SetName(name);
                obj.SetHandler(handler);
                return obj;
            }
        }
    }
}
