/*
 * Defines two dc subclasses that gate its overridable steps behind a flag. N starts not ready and
 * becomes ready only when b runs; until then, A with two flags records a skip result instead of
 * calling the base, and the one-flag overrides pass true. n gates on enabled, which starts true,
 * is cleared by C and is set again by c or b.
 */
using System.Threading.Tasks;
using T = Cyteno.Core.Services.Log;

using A;
using com.cyrodor.Access.Models.Events;




namespace B
{
    public class N : A.dc
    {
        //ATRIBUTOS

        private static readonly string LogTag = typeof(N).FullName;

        /// <summary>
        /// Starts false and is set only by b, through B(true), so every gated override takes its
        /// not-ready branch until b has been called.
        /// </summary>
        private bool isReady = false;

        //METODOS

        public bool C() => isReady;
        private void B(bool aw) => isReady = aw;

        public N(bool aw = true) : base(aw)
        {
            Cyteno.Core.Services.Log.Debug(LogTag, da.blt.bF());
        }

        protected override async Task A(bool aw = false, bool ax = false)
        {
            if (C())
            {
                await base.A(aw, ax);
            }
            else
            {
                // Instead of calling the base, builds an a.C carrying SKIP_CODE, hands it to
                // Z.endAppTag, and still registers the open event through Q.
                a.C cw = new a.C();

                cw.A(EventResult.SKIP_CODE);
                cw.B(da.blt.cT());

                Z.endAppTag(cw);

                Q.RegisterOpenEvent();
            }
        }

        protected override Task A(bool aw = false)
        {
            // While not ready, the base always receives true; once ready, the caller's value
            // passes through, so not ready with aw false gives true.
            bool ax = C() ? aw : true;

            return base.A(ax);
        }

        protected override void a(bool aw = false)
        {
            bool ax = C() ? aw : true;

            base.a(ax);
        }

        protected override void b()
        {
            T.Debug(LogTag, da.blt.bf());

            B(true);
        }
    }

    public class n : A.dc
    {
        //ATRIBUTOS

        private bool enabled = true;

        //METODOS

        public n(bool aw = true) : base(aw)
        {
        }

        protected override async Task A(bool aw = false, bool ax = false)
        {
            if (enabled)
            {
                await base.A(aw, ax);
            }
            else
            {
                Q.RegisterOpenEvent();
            }
        }

        protected override void A()
        {
            if (enabled) base.A();
        }

        protected override Task A(bool aw = false)
        {
            bool ax = !enabled | aw;

            return base.A(ax);
        }

        protected override void a(bool aw = false)
        {
            bool ax = !enabled | aw;

            base.a(ax);
        }

        protected override void a()
        {
            if (enabled) base.a();
        }

        protected override void b()
        {
            T.Debug(da.blt.bG(), da.blt.bf());

            enabled = true;
        }

        protected override void B()
        {
            if (enabled) base.B();
        }

        /// <summary>
        /// Disabling makes A(), a() and B() do nothing, reduces A with two flags to registering the
        /// open event, and forces true into A and a with one flag.
        /// </summary>
        public void C()
        {
            enabled = false;
        }

        public void c()
        {
            enabled = true;
        }
    }
}
