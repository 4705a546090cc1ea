using AccessUtilities;
using com.cyrodor.Access.Models;

namespace com.cyrodor.Access.BL.Managers
{
    public partial class ReaderManager : BaseParentGenericManager<Reader, ChildStore<Reader>>
    {
    }
}
