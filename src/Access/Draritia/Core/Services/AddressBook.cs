/*
 * Contract for looking up contacts that match a ContactFilter.
 */
namespace Draritia.Core.Services { 

  using Cyteno.Core.Services;
  using System.Collections.Generic;

  public interface AddressBook {
    List<Contact> Get(ContactFilter cf);
  }
}
