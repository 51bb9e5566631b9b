/*
 * Writes to the console the name of every group, and then every user, found in the current
 * machine's domain. Each search uses an empty query-by-example principal, so it matches every
 * object of that type.
 */
using System;
using System.DirectoryServices.AccountManagement;

namespace RutinasNET
{
    public class A_LDAP
    {
        public static void GetGroupsAndMembers()
        {
            // establish domain context
            PrincipalContext yourDomain = new PrincipalContext(ContextType.Domain);

            // find all groups
            GroupPrincipal group = new GroupPrincipal(yourDomain);
            PrincipalSearcher ps = new PrincipalSearcher(group);
            foreach (Principal result in ps.FindAll())
            {
                    System.Console.WriteLine(result.Name);
            }




            // The same searcher variable is reassigned to a user template, so users are listed
            // only after every group name has been written.
            UserPrincipal user = new UserPrincipal(yourDomain);
            ps = new PrincipalSearcher(user);
           
                foreach (Principal result in ps.FindAll())
                {
                            System.Console.WriteLine(result.Name);
                }

        }        

    }
}
