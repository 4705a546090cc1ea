/*
 * Name, email and phone criteria passed to AddressBook.Get.
 */
namespace Draritia.Core.Services {

  public class ContactFilter {
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string Email { get; set; }
    public string Phone { get; set; }
  }
}
