/*
 * Maps HR_ORGANIGRAMA_HIST_CAB using only the key columns inherited from HrOrganigramaHistCabPk
 * and adds no columns of its own.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace net.ralbezo.spring.rrhh.dominio
{
    [Table("HR_ORGANIGRAMA_HIST_CAB")]
    public class HrOrganigramaHistCab : HrOrganigramaHistCabPk
    {
        

        // Constructor 

        public HrOrganigramaHistCab()
        {
        }

     



    }
}
