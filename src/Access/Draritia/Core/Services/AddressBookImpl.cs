/*
 * Base address book: Get forwards to the virtual doGet, which returns null unless a subclass
 * overrides it.
 */
namespace Draritia.Core.Services {

  using System.Collections.Generic;

  public class AddressBookImpl : AddressBook {

    protected virtual List<Contact> doGet(ContactFilter cf) { return null; }

    public List<Draritia.Core.Services.Contact> Get(ContactFilter cf) {
      return doGet(cf);
    }
  }
}
