/*
 * Contact record of id, email, phones and names. GetName joins the first and last name with one
 * space, and a null part becomes empty text.
 */
namespace Draritia.Core.Services { 

  using System.Collections.Generic;

  public class Contact {
    public long Id { get; set; }
    public string Email { get; set; }
    public string Phone { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }

    public List<string> Phones { get; set; }

    public string GetName() {
      return FirstName + " " + LastName;
    }

  }
}
