using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using NorveTor.Xaml;
using NorveTor.Public;
using NorveTor.Internal;

namespace App
{
    /// <summary>
    /// Classe permettant de gérer l'affichage d'une question
    /// </summary>
    public partial class QuestionView
    {
        /// <summary>
        /// Instancie une page concernant UNE question (depuis un formulaire)
        /// </summary>
        public static QuestionView Create(EState l_code_page, ProjectReport l_bdd_prov, string ma_celule = null)
        {
            // With a null report, both the state and the appliance become null through the
            // null-conditional access. Builders that take either one then receive null rather than
            // failing here.
            Session l_prov_station = l_bdd_prov?.State;
            AppareilBDD l_appareilBDD = l_bdd_prov?.Appliance;
            // The page code is shifted by ConstantProvider.c(43) before matching, so each case
            // label is an offset from that base, not the raw code. Offsets with no case, such as
            // 684 and 718, fall through to the exception below. Some builders serve several
            // offsets: 4 and 6, 48 and 601, and 171, 599 and 600.
            switch ((int)l_code_page - ConstantProvider.c(43))
            {
                case 0:
                    return new QuestionView(Holder281.a(l_bdd_prov));
                case 1:
                    return new QuestionView(Holder282.a(l_bdd_prov));
                case 2:
                    return new QuestionView(Holder283.a(l_bdd_prov));
                case 3:
                    return new QuestionView(Holder284.a());
                case 8:
                    return new QuestionView(Holder285.a());
                case 4:
                case 6:
                    return new QuestionView(Holder286.a());
                case 7:
                    return new QuestionView(Holder287.a(l_bdd_prov));
                case 5:
                    return new QuestionView(Holder288.a(l_bdd_prov));
                case 10:
                    return new QuestionView(Holder289.a());
                case 11:
                    return new QuestionView(Holder290.a());
                case 12:
                    return new QuestionView(Holder291.a());
                case 13:
                    return new QuestionView(Holder292.a());
                case 14:
                    return new QuestionView(Holder293.a());
                case 15:
                    return new QuestionView(Holder294.a(l_bdd_prov));
                case 16:
                    return new QuestionView(Holder295.a());
                case 17:
                    return new QuestionView(Holder296.a());
                case 18:
                    return new QuestionView(Holder297.a());
                case 19:
                    return new QuestionView(Holder298.a());
                case 20:
                    return new QuestionView(Holder299.a(l_bdd_prov));
                case 21:
                    return new QuestionView(Holder300.a(l_bdd_prov));
                case 22:
                    return new QuestionView(Holder301.a());
                case 23:
                    return new QuestionView(Holder302.a(l_bdd_prov));
                case 24:
                    return new QuestionView(Holder303.a(l_bdd_prov));
                case 25:
                    return new QuestionView(Holder304.a(l_prov_station));
                case 26:
                    return new QuestionView(Holder305.a());
                case 27:
                    return new QuestionView(Holder306.a());
                case 28:
                    return new QuestionView(Holder307.a(l_bdd_prov));
                case 29:
                    return new QuestionView(Holder308.a(l_bdd_prov));
                case 30:
                    return new QuestionView(Holder309.a(l_bdd_prov));
                case 31:
                    return new QuestionView(Holder310.a());
                case 32:
                    return new QuestionView(Holder311.a());
                case 33:
                    return new QuestionView(Holder312.a());
                case 34:
                    return new QuestionView(Holder313.a(l_bdd_prov));
                case 35:
                    return new QuestionView(Holder314.a(l_bdd_prov));
                case 36:
                    return new QuestionView(Holder315.a(l_bdd_prov));
                case 37:
                    return new QuestionView(Holder316.a(l_bdd_prov));
                case 38:
                    return new QuestionView(Holder317.a(l_prov_station));
                case 39:
                    return new QuestionView(Holder318.a());
                case 40:
                    return new QuestionView(Holder319.a());
                case 41:
                    return new QuestionView(Holder320.a(l_prov_station));
                case 42:
                    return new QuestionView(Holder321.a());
                case 43:
                    return new QuestionView(Holder322.a(l_prov_station));
                case 44:
                    return new QuestionView(Holder323.a(l_prov_station));
                case 45:
                    return new QuestionView(Holder324.a(l_prov_station));
                case 46:
                    return new QuestionView(Holder325.a());
                case 47:
                    return new QuestionView(Holder326.a());
                case 48:
                case 601:
                    return new QuestionView(Holder327.a());
                case 49:
                    return new QuestionView(Holder328.a());
                case 50:
                    return new QuestionView(Holder329.a());
                case 51:
                    return new QuestionView(Holder330.a());
                case 52:
                    return new QuestionView(Holder331.a());
                case 53:
                    return new QuestionView(Holder332.a());
                case 54:
                    return new QuestionView(Holder333.a());
                case 55:
                    return new QuestionView(Holder334.a());
                case 56:
                    return new QuestionView(Holder335.a());
                case 57:
                    return new QuestionView(Holder336.a());
                case 58:
                    return new QuestionView(Holder337.a());
                case 59:
                    return new QuestionView(Holder338.a());
                case 60:
                    return new QuestionView(Holder339.a());
                case 61:
                    return new QuestionView(Holder340.a());
                case 62:
                    return new QuestionView(Holder341.a(l_bdd_prov));
                case 63:
                    return new QuestionView(Holder342.a());
                case 64:
                    return new QuestionView(Holder343.a());
                case 65:
                    return new QuestionView(Holder344.a());
                case 66:
                    return new QuestionView(Holder345.a(l_bdd_prov));
                case 67:
                    return new QuestionView(Holder346.a());
                case 68:
                    return new QuestionView(Holder347.a());
                case 69:
                    return new QuestionView(Holder348.a());
                case 70:
                    return new QuestionView(Holder349.a());
                case 71:
                    return new QuestionView(Holder350.a());
                case 72:
                    return new QuestionView(Holder351.a());
                case 73:
                    return new QuestionView(Holder352.a());
                case 74:
                    return new QuestionView(Holder353.a());
                case 75:
                    return new QuestionView(Holder354.a());
                case 76:
                    return new QuestionView(Holder355.a());
                case 77:
                    return new QuestionView(Holder356.a());
                case 78:
                    return new QuestionView(Holder357.a());
                case 79:
                    return new QuestionView(Holder358.a(l_bdd_prov));
                case 80:
                    return new QuestionView(Holder359.a(l_bdd_prov));
                case 81:
                    return new QuestionView(Holder360.a());
                case 82:
                    return new QuestionView(Holder361.a(l_bdd_prov));
                case 83:
                    return new QuestionView(Holder362.a(l_bdd_prov));
                case 84:
                    return new QuestionView(Holder363.a(l_prov_station));
                case 85:
                    return new QuestionView(Holder364.a());
                case 86:
                    return new QuestionView(Holder365.a());
                case 87:
                    return new QuestionView(Holder366.a());
                case 88:
                    return new QuestionView(Holder367.a());
                case 89:
                    return new QuestionView(Holder368.a(l_bdd_prov));
                case 90:
                    return new QuestionView(Holder369.a());
                case 91:
                    return new QuestionView(Holder370.a());
                case 92:
                    return new QuestionView(Holder371.a());
                case 93:
                    return new QuestionView(Holder372.a());
                case 94:
                    return new QuestionView(Holder373.a());
                case 95:
                    return new QuestionView(Holder374.a(l_bdd_prov));
                case 96:
                    return new QuestionView(Holder375.a(l_prov_station));
                case 97:
                    return new QuestionView(Holder376.a(l_bdd_prov));
                case 98:
                    return new QuestionView(Holder377.a());
                case 99:
                    return new QuestionView(Holder378.a());
                case 100:
                    return new QuestionView(Holder379.a());
                case 101:
                    return new QuestionView(Holder380.a());
                case 102:
                    return new QuestionView(Holder381.a());
                case 103:
                    return new QuestionView(Holder382.a());
                case 104:
                    return new QuestionView(Holder383.a());
                case 105:
                    return new QuestionView(Holder384.a(l_prov_station));
                case 106:
                    return new QuestionView(Holder385.a());
                case 107:
                    return new QuestionView(Holder386.a(l_prov_station));
                case 108:
                    return new QuestionView(Holder387.a(l_bdd_prov));
                case 109:
                    return new QuestionView(Holder388.a());
                case 110:
                    return new QuestionView(Holder389.a());
                case 111:
                    return new QuestionView(Holder390.a());
                case 112:
                    return new QuestionView(Holder391.a());
                case 113:
                    return new QuestionView(Holder392.a());
                case 114:
                    return new QuestionView(Holder393.a());
                case 115:
                    return new QuestionView(Holder394.a());
                case 116:
                    return new QuestionView(Holder395.a(l_prov_station));
                case 117:
                    return new QuestionView(Holder396.a(l_prov_station));
                case 118:
                    return new QuestionView(Holder397.a(l_bdd_prov));
                case 119:
                    return new QuestionView(Holder398.a(l_bdd_prov));
                case 120:
                    return new QuestionView(Holder399.a(l_bdd_prov));
                case 121:
                    return new QuestionView(Holder400.a(l_bdd_prov));
                case 122:
                    return new QuestionView(Holder401.a(l_bdd_prov));
                case 123:
                    return new QuestionView(Holder402.a(l_bdd_prov));
                case 124:
                    return new QuestionView(Holder403.a());
                case 125:
                    return new QuestionView(Holder404.a(l_bdd_prov));
                case 126:
                    return new QuestionView(Holder405.a(l_bdd_prov));
                case 127:
                    return new QuestionView(Holder406.a(l_bdd_prov));
                case 128:
                    return new QuestionView(Holder407.a());
                case 129:
                    return new QuestionView(Holder408.a());
                case 130:
                    return new QuestionView(Holder409.a(l_bdd_prov));
                case 131:
                    return new QuestionView(Holder410.a(l_bdd_prov));
                case 132:
                    return new QuestionView(Holder411.a(l_bdd_prov));
                case 133:
                    return new QuestionView(Holder412.a(l_bdd_prov));
                case 134:
                    return new QuestionView(Holder413.a(l_prov_station));
                case 135:
                    return new QuestionView(Holder414.a(l_bdd_prov));
                case 136:
                    return new QuestionView(Holder415.a(l_bdd_prov));
                case 137:
                    return new QuestionView(Holder416.a());
                case 138:
                    return new QuestionView(Holder417.a());
                case 139:
                    return new QuestionView(Holder418.a());
                case 140:
                    return new QuestionView(Holder419.a());
                case 141:
                    return new QuestionView(Holder420.a(l_bdd_prov));
                case 142:
                    return new QuestionView(Holder421.a());
                case 143:
                    return new QuestionView(Holder422.a(l_bdd_prov));
                case 144:
                    return new QuestionView(Holder423.a());
                case 145:
                    return new QuestionView(Holder424.a());
                case 146:
                    return new QuestionView(Holder425.a());
                case 147:
                    return new QuestionView(Holder426.a(l_bdd_prov));
                case 148:
                    return new QuestionView(Holder427.a(l_bdd_prov));
                case 149:
                    return new QuestionView(Holder428.a(l_prov_station));
                case 150:
                    return new QuestionView(Holder429.a(l_bdd_prov));
                case 151:
                    return new QuestionView(Holder430.a());
                case 152:
                    return new QuestionView(Holder431.a(l_bdd_prov));
                case 153:
                    return new QuestionView(Holder432.a());
                case 154:
                    return new QuestionView(Holder433.a(l_bdd_prov));
                case 155:
                    return new QuestionView(Holder434.a());
                case 156:
                    return new QuestionView(Holder435.a());
                case 157:
                    return new QuestionView(Holder436.a());
                case 158:
                    return new QuestionView(Holder437.a());
                case 159:
                    return new QuestionView(Holder438.a(l_bdd_prov));
                case 160:
                    return new QuestionView(Holder439.a(l_bdd_prov));
                case 161:
                    return new QuestionView(Holder440.a());
                case 162:
                    return new QuestionView(Holder441.a());
                case 163:
                    return new QuestionView(Holder442.a());
                case 164:
                    return new QuestionView(Holder443.a());
                case 165:
                    return new QuestionView(Holder444.a());
                case 166:
                    return new QuestionView(Holder445.a(l_bdd_prov));
                case 167:
                    return new QuestionView(Holder446.a(l_bdd_prov));
                case 168:
                    return new QuestionView(Holder447.a());
                case 169:
                    return new QuestionView(Holder448.a());
                case 170:
                    return new QuestionView(Holder449.a());
                case 171:
                case 599:
                case 600:
                    return new QuestionView(Holder450.a());
                case 172:
                    return new QuestionView(Holder451.a());
                case 173:
                    return new QuestionView(Holder452.a());
                case 174:
                    return new QuestionView(Holder453.a());
                case 175:
                    return new QuestionView(Holder455.a());
                case 176:
                    return new QuestionView(Holder456.a());
                case 177:
                    return new QuestionView(Holder457.a());
                case 178:
                    return new QuestionView(Holder458.a());
                case 179:
                    return new QuestionView(Holder459.a(l_bdd_prov));
                case 180:
                    return new QuestionView(Holder460.a());
                case 181:
                    return new QuestionView(Holder461.a(l_bdd_prov));
                case 182:
                    return new QuestionView(Holder462.a());
                case 183:
                    return new QuestionView(Holder463.a());
                case 184:
                    return new QuestionView(Holder464.a());
                case 185:
                    return new QuestionView(Holder465.a(l_bdd_prov));
                case 186:
                    return new QuestionView(Holder466.a());
                case 187:
                    return new QuestionView(Holder467.a());
                case 188:
                    return new QuestionView(Holder468.a());
                case 189:
                    return new QuestionView(Holder469.a());
                case 190:
                    return new QuestionView(Holder470.a());
                case 191:
                    return new QuestionView(Holder471.a());
                case 192:
                    return new QuestionView(Holder472.a(l_prov_station));
                case 193:
                    return new QuestionView(Holder473.a());
                case 194:
                    return new QuestionView(Holder474.a(l_prov_station));
                case 195:
                    return new QuestionView(Holder475.a());
                case 196:
                    return new QuestionView(Holder476.a());
                case 197:
                    return new QuestionView(Holder477.a());
                case 198:
                    return new QuestionView(Holder478.a());
                case 199:
                    return new QuestionView(Holder479.a());
                case 200:
                    return new QuestionView(Holder480.a());
                case 201:
                    return new QuestionView(Holder481.a());
                case 202:
                    return new QuestionView(Holder482.a());
                case 203:
                    return new QuestionView(Holder483.a());
                case 204:
                    return new QuestionView(Holder484.a());
                case 205:
                    return new QuestionView(Holder485.a());
                case 206:
                    return new QuestionView(Holder486.a());
                case 207:
                    return new QuestionView(Holder487.a());
                case 208:
                    return new QuestionView(Holder488.a());
                case 209:
                    return new QuestionView(Holder489.a());
                case 210:
                    return new QuestionView(Holder490.a());
                case 211:
                    return new QuestionView(Holder491.a());
                case 212:
                    return new QuestionView(Holder492.a());
                case 213:
                    return new QuestionView(Holder493.a());
                case 214:
                    return new QuestionView(Holder494.a());
                case 215:
                    return new QuestionView(Holder495.a());
                case 216:
                    return new QuestionView(Holder496.a());
                case 217:
                    return new QuestionView(Holder497.a());
                case 218:
                    return new QuestionView(Holder498.a());
                case 219:
                    return new QuestionView(Holder499.a());
                case 220:
                    return new QuestionView(Holder500.a(l_prov_station));
                case 221:
                    return new QuestionView(Holder501.a(l_bdd_prov));
                case 222:
                    return new QuestionView(Holder502.a());
                case 223:
                    return new QuestionView(Holder503.a());
                case 224:
                    return new QuestionView(Holder504.a(l_prov_station));
                case 225:
                    return new QuestionView(Holder505.a());
                case 226:
                    return new QuestionView(Holder506.a());
                case 227:
                    return new QuestionView(Holder507.a(l_bdd_prov));
                case 228:
                    return new QuestionView(Holder508.a());
                case 229:
                    return new QuestionView(Holder509.a(l_bdd_prov));
                case 230:
                    return new QuestionView(Holder510.a());
                case 231:
                    return new QuestionView(Holder511.a(l_bdd_prov));
                case 232:
                    return new QuestionView(Holder512.a());
                case 233:
                    return new QuestionView(Holder513.a(l_bdd_prov));
                case 234:
                    return new QuestionView(Holder514.a());
                case 235:
                    return new QuestionView(Holder515.a());
                case 236:
                    return new QuestionView(Holder516.a());
                case 237:
                    return new QuestionView(Holder517.a());
                case 238:
                    return new QuestionView(Holder518.a());
                case 239:
                    return new QuestionView(Holder519.a());
                case 240:
                    return new QuestionView(Holder520.a());
                case 241:
                    return new QuestionView(Holder521.a());
                case 242:
                    return new QuestionView(Holder522.a(l_bdd_prov));
                case 243:
                    return new QuestionView(Holder523.a());
                case 244:
                    return new QuestionView(Holder524.a(l_prov_station));
                case 245:
                    return new QuestionView(Holder525.a());
                case 246:
                    return new QuestionView(Holder526.a());
                case 247:
                    return new QuestionView(Holder527.a());
                case 248:
                    return new QuestionView(Holder528.a());
                case 249:
                    return new QuestionView(Holder529.a());
                case 250:
                    return new QuestionView(Holder530.a());
                case 251:
                    return new QuestionView(Holder531.a(l_bdd_prov));
                case 252:
                    return new QuestionView(Holder532.a());
                case 253:
                    return new QuestionView(Holder533.a());
                case 254:
                    return new QuestionView(Holder534.a(l_bdd_prov));
                case 255:
                    return new QuestionView(Holder535.a());
                case 256:
                    return new QuestionView(Holder536.a());
                case 257:
                    return new QuestionView(Holder537.a(l_bdd_prov));
                case 258:
                    return new QuestionView(Holder538.a());
                case 259:
                    return new QuestionView(Holder539.a());
                case 260:
                    return new QuestionView(Holder540.a());
                case 261:
                    return new QuestionView(Holder541.a());
                case 262:
                    return new QuestionView(Holder542.a(l_bdd_prov));
                case 263:
                    return new QuestionView(Holder543.a());
                case 264:
                    return new QuestionView(Holder544.a());
                case 265:
                    return new QuestionView(Holder545.a(l_bdd_prov));
                case 266:
                    return new QuestionView(Holder546.a());
                case 267:
                    return new QuestionView(Holder547.a());
                case 268:
                    return new QuestionView(Holder548.a());
                case 269:
                    return new QuestionView(Holder549.a());
                case 270:
                    return new QuestionView(Holder550.a());
                case 271:
                    return new QuestionView(Holder551.a());
                case 272:
                    return new QuestionView(Holder552.a());
                case 273:
                    return new QuestionView(Holder553.a());
                case 274:
                    return new QuestionView(Holder554.a());
                case 275:
                    return new QuestionView(Holder555.a(l_bdd_prov));
                case 276:
                    return new QuestionView(Holder556.a(l_bdd_prov));
                case 277:
                    return new QuestionView(Holder557.a(l_bdd_prov));
                case 278:
                    return new QuestionView(Holder558.a(l_bdd_prov));
                case 279:
                    return new QuestionView(Holder559.a(l_bdd_prov));
                case 280:
                    return new QuestionView(Holder560.a());
                case 281:
                    return new QuestionView(Holder561.a());
                case 282:
                    return new QuestionView(Holder562.a());
                case 283:
                    return new QuestionView(Holder563.a());
                case 284:
                    return new QuestionView(Holder564.a());
                case 285:
                    return new QuestionView(Holder565.a());
                case 286:
                    return new QuestionView(Holder566.a());
                case 287:
                    return new QuestionView(Holder567.a());
                case 288:
                    return new QuestionView(Holder568.a());
                case 289:
                    return new QuestionView(Holder569.a());
                case 290:
                    return new QuestionView(Holder570.a());
                case 291:
                    return new QuestionView(Holder571.a());
                case 292:
                    return new QuestionView(Holder572.a());
                case 293:
                    return new QuestionView(Holder573.a());
                case 294:
                    return new QuestionView(Holder574.a());
                case 295:
                    return new QuestionView(Holder575.a());
                case 296:
                    return new QuestionView(Holder576.a());
                case 297:
                    return new QuestionView(Holder577.a());
                case 298:
                    return new QuestionView(Holder578.a());
                case 299:
                    return new QuestionView(Holder579.a());
                case 300:
                    return new QuestionView(Holder580.a());
                case 304:
                    return new QuestionView(Holder581.a());
                case 302:
                    return new QuestionView(Holder582.a());
                case 306:
                    return new QuestionView(Holder583.a());
                case 308:
                    return new QuestionView(Holder584.a());
                case 309:
                    return new QuestionView(Holder585.a());
                case 301:
                    return new QuestionView(Holder586.a());
                case 305:
                    return new QuestionView(Holder587.a());
                case 303:
                    return new QuestionView(Holder588.a());
                case 307:
                    return new QuestionView(Holder589.a());
                case 310:
                    return new QuestionView(Holder590.a());
                case 311:
                    return new QuestionView(Holder591.a());
                case 312:
                    return new QuestionView(Holder592.a());
                case 313:
                    return new QuestionView(Holder593.a());
                case 314:
                    return new QuestionView(Holder594.a());
                case 315:
                    return new QuestionView(Holder595.a());
                case 316:
                    return new QuestionView(Holder596.a());
                case 317:
                    return new QuestionView(Holder597.a());
                case 318:
                    return new QuestionView(Holder598.a());
                case 319:
                    return new QuestionView(Holder599.a(l_bdd_prov));
                case 320:
                    return new QuestionView(InstanceHolder1.a());
                case 321:
                    return new QuestionView(InstanceHolder2.a());
                case 322:
                    return new QuestionView(InstanceHolder3.a());
                case 323:
                    return new QuestionView(InstanceHolder4.a());
                case 324:
                    return new QuestionView(InstanceHolder5.a());
                case 325:
                    return new QuestionView(InstanceHolder6.a());
                case 326:
                    return new QuestionView(InstanceHolder7.a());
                case 327:
                    return new QuestionView(InstanceHolder8.a(l_bdd_prov));
                case 328:
                    return new QuestionView(InstanceHolder9.a());
                case 329:
                    return new QuestionView(InstanceHolder10.a(l_bdd_prov));
                case 330:
                    return new QuestionView(InstanceHolder11.a());
                case 331:
                    return new QuestionView(InstanceHolder12.a(l_bdd_prov));
                case 332:
                    return new QuestionView(InstanceHolder13.a(l_bdd_prov));
                case 333:
                    return new QuestionView(InstanceHolder14.a(l_bdd_prov));
                case 334:
                    return new QuestionView(InstanceHolder15.a());
                case 335:
                    return new QuestionView(InstanceHolder16.a(l_bdd_prov));
                case 336:
                    return new QuestionView(InstanceHolder17.a(l_bdd_prov));
                case 337:
                    return new QuestionView(InstanceHolder18.a(l_prov_station));
                case 338:
                    return new QuestionView(InstanceHolder19.a(l_prov_station));
                case 339:
                    return new QuestionView(InstanceHolder20.a(l_prov_station));
                case 340:
                    return new QuestionView(InstanceHolder21.a(l_prov_station, l_appareilBDD));
                case 341:
                    return new QuestionView(InstanceHolder22.a());
                case 342:
                    return new QuestionView(InstanceHolder23.a());
                case 343:
                    return new QuestionView(InstanceHolder24.a());
                case 344:
                    return new QuestionView(InstanceHolder25.a());
                case 345:
                    return new QuestionView(InstanceHolder26.a());
                case 346:
                    return new QuestionView(InstanceHolder27.a(l_bdd_prov));
                case 347:
                    return new QuestionView(InstanceHolder28.a());
                case 348:
                    return new QuestionView(InstanceHolder29.a());
                case 349:
                    return new QuestionView(InstanceHolder30.a());
                case 350:
                    return new QuestionView(InstanceHolder31.a(l_prov_station));
                case 351:
                    return new QuestionView(InstanceHolder32.a());
                case 352:
                    return new QuestionView(InstanceHolder33.a(l_bdd_prov));
                case 353:
                    return new QuestionView(InstanceHolder34.a(l_bdd_prov));
                case 354:
                    return new QuestionView(InstanceHolder35.a(l_bdd_prov));
                case 355:
                    return new QuestionView(InstanceHolder36.a(l_bdd_prov));
                case 356:
                    return new QuestionView(InstanceHolder37.a(l_bdd_prov));
                case 357:
                    return new QuestionView(InstanceHolder38.a());
                case 358:
                    return new QuestionView(InstanceHolder39.a());
                case 359:
                    return new QuestionView(InstanceHolder40.a(l_bdd_prov));
                case 360:
                    return new QuestionView(InstanceHolder41.a(l_bdd_prov));
                case 361:
                    return new QuestionView(InstanceHolder42.a(l_bdd_prov));
                case 362:
                    return new QuestionView(InstanceHolder43.a());
                case 363:
                    return new QuestionView(InstanceHolder44.a(l_bdd_prov));
                case 364:
                    return new QuestionView(InstanceHolder45.a());
                case 365:
                    return new QuestionView(InstanceHolder46.a());
                case 366:
                    return new QuestionView(InstanceHolder47.a());
                case 367:
                    return new QuestionView(InstanceHolder48.a());
                case 368:
                    return new QuestionView(InstanceHolder49.a());
                case 369:
                    return new QuestionView(InstanceHolder50.a());
                case 370:
                    return new QuestionView(InstanceHolder51.a());
                case 371:
                    return new QuestionView(InstanceHolder52.a());
                case 372:
                    return new QuestionView(InstanceHolder53.a());
                case 373:
                    return new QuestionView(InstanceHolder54.a());
                case 374:
                    return new QuestionView(InstanceHolder55.a());
                case 375:
                    return new QuestionView(InstanceHolder56.a());
                case 376:
                    return new QuestionView(InstanceHolder57.a());
                case 377:
                    return new QuestionView(InstanceHolder58.a());
                case 378:
                    return new QuestionView(InstanceHolder59.a());
                case 379:
                    return new QuestionView(InstanceHolder60.a());
                case 380:
                    return new QuestionView(InstanceHolder61.a());
                case 381:
                    return new QuestionView(InstanceHolder62.a());
                case 382:
                    return new QuestionView(InstanceHolder63.a());
                case 383:
                    return new QuestionView(InstanceHolder64.a(l_prov_station));
                case 384:
                    return new QuestionView(InstanceHolder65.a(l_prov_station));
                case 385:
                    return new QuestionView(InstanceHolder66.a(l_prov_station));
                case 386:
                    return new QuestionView(InstanceHolder67.a(l_prov_station));
                case 387:
                    return new QuestionView(InstanceHolder68.a(l_prov_station));
                case 388:
                    return new QuestionView(InstanceHolder69.a(l_prov_station));
                case 389:
                    return new QuestionView(InstanceHolder70.a(l_prov_station));
                case 390:
                    return new QuestionView(InstanceHolder71.a(l_bdd_prov));
                case 391:
                    return new QuestionView(InstanceHolder72.a());
                case 392:
                    return new QuestionView(InstanceHolder73.a());
                case 393:
                    return new QuestionView(InstanceHolder74.a());
                case 394:
                    return new QuestionView(InstanceHolder75.a());
                case 395:
                    return new QuestionView(InstanceHolder76.a());
                case 396:
                    return new QuestionView(InstanceHolder77.a());
                case 397:
                    return new QuestionView(InstanceHolder78.a(l_bdd_prov));
                case 398:
                    return new QuestionView(InstanceHolder79.a(l_prov_station));
                case 399:
                    return new QuestionView(InstanceHolder80.a(l_prov_station));
                case 400:
                    return new QuestionView(InstanceHolder81.a());
                case 401:
                    return new QuestionView(InstanceHolder82.a());
                case 402:
                    return new QuestionView(InstanceHolder83.a(l_bdd_prov));
                case 403:
                    return new QuestionView(InstanceHolder84.a());
                case 404:
                    return new QuestionView(InstanceHolder85.a());
                case 405:
                    return new QuestionView(InstanceHolder86.a(l_bdd_prov));
                case 406:
                    return new QuestionView(InstanceHolder87.a(l_bdd_prov));
                case 407:
                    return new QuestionView(InstanceHolder88.a(l_bdd_prov));
                case 408:
                    return new QuestionView(InstanceHolder89.a(l_prov_station));
                case 409:
                    return new QuestionView(InstanceHolder90.a());
                case 410:
                    return new QuestionView(InstanceHolder91.a());
                case 411:
                    return new QuestionView(InstanceHolder92.a(l_bdd_prov));
                case 412:
                    return new QuestionView(InstanceHolder93.a());
                case 413:
                    return new QuestionView(InstanceHolder94.a());
                case 414:
                    return new QuestionView(InstanceHolder95.a(l_bdd_prov));
                case 415:
                    return new QuestionView(InstanceHolder96.a(l_bdd_prov));
                case 416:
                    return new QuestionView(InstanceHolder97.a(l_bdd_prov));
                case 417:
                    return new QuestionView(InstanceHolder98.a());
                case 418:
                    return new QuestionView(InstanceHolder99.a());
                case 419:
                    return new QuestionView(InstanceHolder100.a(l_bdd_prov));
                case 420:
                    return new QuestionView(InstanceHolder101.a());
                case 421:
                    return new QuestionView(InstanceHolder102.a(l_bdd_prov));
                case 422:
                    return new QuestionView(InstanceHolder103.a(l_bdd_prov));
                case 423:
                    return new QuestionView(InstanceHolder104.a(l_bdd_prov));
                case 424:
                    return new QuestionView(InstanceHolder105.a(l_bdd_prov));
                case 425:
                    return new QuestionView(InstanceHolder106.a(l_bdd_prov));
                case 426:
                    return new QuestionView(InstanceHolder107.a(l_bdd_prov));
                case 427:
                    return new QuestionView(InstanceHolder108.a(l_bdd_prov));
                case 428:
                    return new QuestionView(InstanceHolder109.a(l_bdd_prov));
                case 429:
                    return new QuestionView(InstanceHolder110.a(l_bdd_prov));
                case 430:
                    return new QuestionView(InstanceHolder111.a(l_bdd_prov));
                case 431:
                    return new QuestionView(InstanceHolder112.a(l_bdd_prov));
                case 432:
                    return new QuestionView(InstanceHolder113.a(l_bdd_prov));
                case 433:
                    return new QuestionView(InstanceHolder114.a(l_bdd_prov));
                case 434:
                    return new QuestionView(InstanceHolder115.a(l_bdd_prov));
                case 435:
                    return new QuestionView(InstanceHolder116.a(l_bdd_prov));
                case 436:
                    return new QuestionView(InstanceHolder117.a(l_bdd_prov));
                case 437:
                    return new QuestionView(InstanceHolder118.a(l_bdd_prov));
                case 438:
                    return new QuestionView(InstanceHolder119.a(l_bdd_prov));
                case 439:
                    return new QuestionView(InstanceHolder120.a(l_bdd_prov));
                case 440:
                    return new QuestionView(InstanceHolder121.a(l_bdd_prov));
                case 441:
                    return new QuestionView(InstanceHolder122.a(l_bdd_prov));
                case 442:
                    return new QuestionView(InstanceHolder123.a(l_bdd_prov));
                case 443:
                    return new QuestionView(InstanceHolder124.a(l_bdd_prov));
                case 444:
                    return new QuestionView(InstanceHolder125.a(l_bdd_prov));
                case 445:
                    return new QuestionView(InstanceHolder126.a(l_bdd_prov));
                case 446:
                    return new QuestionView(InstanceHolder127.a(l_bdd_prov));
                case 447:
                    return new QuestionView(InstanceHolder128.a());
                case 448:
                    return new QuestionView(InstanceHolder129.a());
                case 449:
                    return new QuestionView(InstanceHolder130.a());
                case 450:
                    return new QuestionView(InstanceHolder131.a());
                case 451:
                    return new QuestionView(InstanceHolder132.a(l_bdd_prov));
                case 452:
                    return new QuestionView(InstanceHolder133.a(l_bdd_prov));
                case 453:
                    return new QuestionView(InstanceHolder134.a(l_bdd_prov));
                case 454:
                    return new QuestionView(InstanceHolder135.a(l_bdd_prov));
                case 455:
                    return new QuestionView(InstanceHolder136.a());
                case 456:
                    return new QuestionView(InstanceHolder137.a());
                case 457:
                    return new QuestionView(InstanceHolder138.a());
                case 458:
                    return new QuestionView(InstanceHolder139.a(l_bdd_prov));
                case 459:
                    return new QuestionView(InstanceHolder140.a());
                case 460:
                    return new QuestionView(InstanceHolder141.a());
                case 461:
                    return new QuestionView(aaa.a());
                case 462:
                    return new QuestionView(aab.a(l_bdd_prov));
                case 463:
                    return new QuestionView(aac.a());
                case 464:
                    return new QuestionView(aad.a(l_bdd_prov));
                case 465:
                    return new QuestionView(aae.a(l_bdd_prov));
                case 466:
                    return new QuestionView(aaf.a(l_bdd_prov));
                case 467:
                    return new QuestionView(aag.a());
                case 468:
                    return new QuestionView(aah.a());
                case 469:
                    return new QuestionView(aai.a());
                case 470:
                    return new QuestionView(aaj.a(l_bdd_prov));
                case 471:
                    return new QuestionView(aak.a());
                case 472:
                    return new QuestionView(aal.a());
                case 473:
                    return new QuestionView(aam.a(l_bdd_prov));
                case 474:
                    return new QuestionView(aan.a());
                case 475:
                    return new QuestionView(aao.a());
                case 476:
                    return new QuestionView(aap.a());
                case 477:
                    return new QuestionView(aaq.a());
                case 478:
                    return new QuestionView(aar.a());
                case 479:
                    return new QuestionView(aas.a());
                case 480:
                    return new QuestionView(aat.a());
                case 481:
                    return new QuestionView(aau.a(l_bdd_prov));
                case 482:
                    return new QuestionView(aav.a());
                case 483:
                    return new QuestionView(aaw.a());
                case 484:
                    return new QuestionView(aax.a(l_bdd_prov));
                case 485:
                    return new QuestionView(aay.a(l_bdd_prov));
                case 486:
                    return new QuestionView(aaz.a());
                case 487:
                    return new QuestionView(aba.a(l_bdd_prov));
                case 488:
                    return new QuestionView(abb.a());
                case 489:
                    return new QuestionView(abc.a());
                case 490:
                    return new QuestionView(abd.a(l_prov_station));
                case 491:
                    return new QuestionView(abe.a());
                case 492:
                    return new QuestionView(abf.a(l_bdd_prov));
                case 493:
                    return new QuestionView(abg.a(l_bdd_prov));
                case 494:
                    return new QuestionView(abh.a(l_bdd_prov));
                case 495:
                    return new QuestionView(abi.a(l_bdd_prov));
                case 496:
                    return new QuestionView(abj.a(l_bdd_prov));
                case 497:
                    return new QuestionView(abk.a(l_bdd_prov));
                case 498:
                    return new QuestionView(abl.a(l_bdd_prov));
                case 499:
                    return new QuestionView(abm.a(l_prov_station));
                case 500:
                    return new QuestionView(abn.a(l_prov_station));
                case 501:
                    return new QuestionView(abo.a());
                case 502:
                    return new QuestionView(abp.a());
                case 503:
                    return new QuestionView(abq.a());
                case 504:
                    return new QuestionView(abr.a(l_prov_station));
                case 505:
                    return new QuestionView(abs.a(l_prov_station));
                case 506:
                    return new QuestionView(abt.a());
                case 507:
                    return new QuestionView(abu.a());
                case 508:
                    return new QuestionView(abv.a());
                case 509:
                    return new QuestionView(abw.a(l_bdd_prov));
                case 510:
                    return new QuestionView(abx.a(l_bdd_prov));
                case 511:
                    return new QuestionView(aby.a());
                case 512:
                    return new QuestionView(abz.a());
                case 513:
                    return new QuestionView(RecordStateHolderA.a());
                case 514:
                    return new QuestionView(acb.a());
                case 515:
                    return new QuestionView(acc.a());
                case 516:
                    return new QuestionView(acd.a(l_bdd_prov));
                case 517:
                    return new QuestionView(ace.a(l_bdd_prov));
                case 518:
                    return new QuestionView(acf.a());
                case 519:
                    return new QuestionView(acg.a());
                case 520:
                    return new QuestionView(ach.a());
                case 521:
                    return new QuestionView(aci.a());
                case 522:
                    return new QuestionView(acj.a());
                case 523:
                    return new QuestionView(ack.a(l_bdd_prov));
                case 524:
                    return new QuestionView(acl.a());
                case 525:
                    return new QuestionView(acm.a());
                case 526:
                    return new QuestionView(acn.a());
                case 527:
                    return new QuestionView(aco.a(l_bdd_prov));
                case 528:
                    return new QuestionView(acp.a());
                case 529:
                    return new QuestionView(acq.a());
                case 530:
                    return new QuestionView(acr.a());
                case 531:
                    return new QuestionView(acs.a(l_bdd_prov));
                case 532:
                    return new QuestionView(act.a());
                case 533:
                    return new QuestionView(acu.a());
                case 534:
                    return new QuestionView(acv.a(l_bdd_prov));
                case 535:
                    return new QuestionView(acw.a(l_bdd_prov));
                case 536:
                    return new QuestionView(acx.a());
                case 537:
                    return new QuestionView(acy.a());
                case 538:
                    return new QuestionView(acz.a());
                case 539:
                    return new QuestionView(ada.a());
                case 540:
                    return new QuestionView(adb.a(l_bdd_prov));
                case 541:
                    return new QuestionView(adc.a(l_bdd_prov));
                case 542:
                    return new QuestionView(@add.a());
                case 543:
                    return new QuestionView(ade.a());
                case 544:
                    return new QuestionView(adf.a());
                case 545:
                    return new QuestionView(adg.a(l_bdd_prov));
                case 546:
                    return new QuestionView(adh.a(l_bdd_prov));
                case 547:
                    return new QuestionView(adi.a());
                case 548:
                    return new QuestionView(adj.a());
                case 549:
                    return new QuestionView(adk.a());
                case 550:
                    return new QuestionView(adl.a(l_bdd_prov));
                case 551:
                    return new QuestionView(adm.a(l_bdd_prov));
                case 552:
                    return new QuestionView(adn.a());
                case 553:
                    return new QuestionView(ado.a());
                case 554:
                    return new QuestionView(adp.a());
                case 555:
                    return new QuestionView(adq.a());
                case 556:
                    return new QuestionView(adr.a());
                case 557:
                    return new QuestionView(ads.a(l_bdd_prov));
                case 558:
                    return new QuestionView(adt.a(l_bdd_prov));
                case 559:
                    return new QuestionView(adu.a(l_bdd_prov));
                case 560:
                    return new QuestionView(adv.a(l_bdd_prov));
                case 561:
                    return new QuestionView(adw.a(l_bdd_prov));
                case 562:
                    return new QuestionView(adx.a(l_bdd_prov));
                case 563:
                    return new QuestionView(ady.a(l_bdd_prov));
                case 564:
                    return new QuestionView(adz.a());
                case 565:
                    return new QuestionView(aea.a(l_bdd_prov));
                case 566:
                    return new QuestionView(aeb.a());
                case 567:
                    return new QuestionView(aec.a(l_bdd_prov));
                case 568:
                    return new QuestionView(aed.a(l_bdd_prov));
                case 569:
                    return new QuestionView(aee.a());
                case 570:
                    return new QuestionView(aef.a());
                case 571:
                    return new QuestionView(aeg.a(l_bdd_prov));
                case 572:
                    return new QuestionView(aeh.a(l_bdd_prov));
                case 573:
                    return new QuestionView(aei.a(l_bdd_prov));
                case 574:
                    return new QuestionView(aej.a());
                case 575:
                    return new QuestionView(aek.a());
                case 576:
                    return new QuestionView(ael.a());
                case 577:
                    return new QuestionView(aem.a(l_prov_station));
                case 578:
                    return new QuestionView(aen.a());
                case 579:
                    return new QuestionView(aeo.a(l_prov_station));
                case 580:
                    return new QuestionView(aep.a(l_prov_station));
                case 581:
                    return new QuestionView(aeq.a(l_bdd_prov));
                case 582:
                    return new QuestionView(aer.a());
                case 583:
                    return new QuestionView(aes.a());
                case 584:
                    return new QuestionView(aet.a());
                case 585:
                    return new QuestionView(aeu.a());
                case 586:
                    return new QuestionView(aev.a());
                case 587:
                    return new QuestionView(aew.a());
                case 588:
                    return new QuestionView(aex.a());
                case 589:
                    return new QuestionView(aey.a());
                case 590:
                    return new QuestionView(aez.a());
                case 591:
                    return new QuestionView(afa.a());
                case 592:
                    return new QuestionView(afb.a());
                case 593:
                    return new QuestionView(afc.a());
                case 594:
                    return new QuestionView(afd.a());
                case 595:
                    return new QuestionView(afe.a());
                case 596:
                    return new QuestionView(aff.a(l_prov_station));
                case 597:
                    return new QuestionView(afg.a());
                case 598:
                    return new QuestionView(afh.a());
                case 602:
                    return new QuestionView(afi.a());
                case 603:
                    return new QuestionView(afj.a(l_prov_station));
                case 604:
                    return new QuestionView(afk.a(l_prov_station));
                case 605:
                    return new QuestionView(afl.a());
                case 606:
                    return new QuestionView(afm.a());
                case 607:
                    return new QuestionView(afn.a());
                case 608:
                    return new QuestionView(afo.a());
                case 609:
                    return new QuestionView(afp.a(l_prov_station));
                case 610:
                    return new QuestionView(afq.a());
                case 611:
                    return new QuestionView(afr.a());
                case 612:
                    return new QuestionView(afs.a());
                case 613:
                    return new QuestionView(aft.a());
                case 614:
                    return new QuestionView(afu.a());
                case 615:
                    return new QuestionView(afv.a());
                case 616:
                    return new QuestionView(afw.a());
                case 617:
                    return new QuestionView(afx.a());
                case 618:
                    // Only these builders take the optional cell text. It is null unless the
                    // caller passed one, and BuildOptions always passes null.
                    return new QuestionView(afy.a(ma_celule));
                case 619:
                    return new QuestionView(afz.a());
                case 620:
                    return new QuestionView(aga.a());
                case 621:
                    return new QuestionView(agb.a());
                case 622:
                    return new QuestionView(agc.a());
                case 623:
                    return new QuestionView(agd.a(ma_celule));
                case 624:
                    return new QuestionView(age.a());
                case 625:
                    return new QuestionView(agf.a());
                case 626:
                    return new QuestionView(agg.a());
                case 627:
                    return new QuestionView(agh.a(ma_celule));
                case 628:
                    return new QuestionView(agi.a());
                case 629:
                    return new QuestionView(agj.a());
                case 630:
                    return new QuestionView(agk.a());
                case 631:
                    return new QuestionView(agl.a(ma_celule));
                case 632:
                    return new QuestionView(agm.a());
                case 633:
                    return new QuestionView(agn.a());
                case 634:
                    return new QuestionView(ago.a());
                case 635:
                    return new QuestionView(agp.a(ma_celule));
                case 636:
                    return new QuestionView(agq.a());
                case 637:
                    return new QuestionView(agr.a());
                case 638:
                    return new QuestionView(ags.a());
                case 639:
                    return new QuestionView(agt.a(l_bdd_prov));
                case 640:
                    return new QuestionView(agu.a());
                case 641:
                    return new QuestionView(agv.a());
                case 642:
                    return new QuestionView(agw.a());
                case 643:
                    return new QuestionView(agx.a());
                case 644:
                    return new QuestionView(agy.a());
                case 645:
                    return new QuestionView(agz.a());
                case 646:
                    return new QuestionView(aha.a());
                case 647:
                    return new QuestionView(ahb.a(l_bdd_prov));
                case 648:
                    return new QuestionView(ahc.a());
                case 649:
                    return new QuestionView(ahd.a());
                case 650:
                    return new QuestionView(ahe.a());
                case 651:
                    return new QuestionView(ahf.a());
                case 652:
                    return new QuestionView(ahg.a());
                case 653:
                    return new QuestionView(ahh.a());
                case 654:
                    return new QuestionView(ahi.a());
                case 655:
                    return new QuestionView(ahj.a());
                case 656:
                    return new QuestionView(ahk.a());
                case 657:
                    return new QuestionView(ahl.a());
                case 658:
                    return new QuestionView(ahm.a());
                case 659:
                    return new QuestionView(ahn.a());
                case 660:
                    return new QuestionView(aho.a());
                case 661:
                    return new QuestionView(ahp.a(l_bdd_prov));
                case 662:
                    return new QuestionView(ahq.a());
                case 663:
                    return new QuestionView(ahr.a());
                case 664:
                    return new QuestionView(ahs.a());
                case 665:
                    return new QuestionView(aht.a());
                case 666:
                    return new QuestionView(ahu.a());
                case 667:
                    return new QuestionView(ahv.a());
                case 668:
                    return new QuestionView(ahw.a());
                case 669:
                    return new QuestionView(ahx.a());
                case 670:
                    return new QuestionView(ahy.a());
                case 671:
                    return new QuestionView(ahz.a());
                case 672:
                    return new QuestionView(aia.a());
                case 673:
                    return new QuestionView(aib.a());
                case 674:
                    return new QuestionView(aic.a());
                case 675:
                    return new QuestionView(aid.a());
                case 676:
                    return new QuestionView(aie.a(l_bdd_prov));
                case 677:
                    return new QuestionView(aif.a(l_bdd_prov));
                case 678:
                    return new QuestionView(aig.a(l_bdd_prov));
                case 679:
                    return new QuestionView(aih.a(l_bdd_prov));
                case 680:
                    return new QuestionView(aii.a(l_bdd_prov));
                case 681:
                    return new QuestionView(aij.a(l_bdd_prov));
                case 682:
                    return new QuestionView(aik.a(l_bdd_prov));
                case 683:
                    return new QuestionView(ail.a());
                case 685:
                    return new QuestionView(aim.a());
                case 686:
                    return new QuestionView(ain.a());
                case 687:
                    return new QuestionView(aio.a());
                case 688:
                    return new QuestionView(aip.a());
                case 689:
                    return new QuestionView(aiq.a());
                case 690:
                    return new QuestionView(air.a());
                case 691:
                    return new QuestionView(ais.a());
                case 692:
                    return new QuestionView(ait.a());
                case 693:
                    return new QuestionView(aiu.a(l_bdd_prov));
                case 694:
                    return new QuestionView(aiv.a());
                case 695:
                    return new QuestionView(aiw.a());
                case 696:
                    return new QuestionView(aix.a());
                case 697:
                    return new QuestionView(aiy.a());
                case 698:
                    return new QuestionView(aiz.a());
                case 699:
                    return new QuestionView(aja.a(l_bdd_prov));
                case 700:
                    return new QuestionView(ajb.a(l_bdd_prov));
                case 701:
                    // These four cases read a float field from the report before building. Unlike
                    // the cases above, they dereference the report directly rather than through
                    // the null-conditional access.
                    return new QuestionView(ajc.a(l_bdd_prov.GetFieldFloat((RecordState)ConstantProvider.c(100))));
                case 702:
                    return new QuestionView(ajd.a(l_bdd_prov.GetFieldFloat((RecordState)ConstantProvider.c(18))));
                case 703:
                    return new QuestionView(aje.a(l_bdd_prov.GetFieldFloat((RecordState)ConstantProvider.c(221))));
                case 704:
                    return new QuestionView(ajf.a(l_bdd_prov.GetFieldFloat((RecordState)ConstantProvider.c(607))));
                case 705:
                    return new QuestionView(ajg.a());
                case 706:
                    return new QuestionView(ajh.a());
                case 707:
                    return new QuestionView(aji.a());
                case 708:
                    return new QuestionView(ajj.a());
                case 709:
                    return new QuestionView(ajk.a());
                case 710:
                    return new QuestionView(ajl.a());
                case 711:
                    return new QuestionView(ajm.a());
                case 712:
                    return new QuestionView(ajn.a(l_prov_station));
                case 713:
                    return new QuestionView(ajo.a(l_bdd_prov));
                case 714:
                    return new QuestionView(ajp.a());
                case 715:
                    return new QuestionView(ajq.a());
                case 716:
                    return new QuestionView(ajr.a());
                case 717:
                    return new QuestionView(ajs.a());
                case 719:
                    return new QuestionView(ajt.a());
                case 720:
                    return new QuestionView(aju.a());
                case 721:
                    return new QuestionView(ajv.a());
                case 722:
                    return new QuestionView(ajw.a());
                case 723:
                    return new QuestionView(ajx.a());
                case 724:
                    return new QuestionView(ajy.a());
                case 725:
                    return new QuestionView(ajz.a());
                case 726:
                    return new QuestionView(aka.a());
                case 727:
                    return new QuestionView(akb.a());
                case 728:
                    return new QuestionView(akc.a());
                case 729:
                    return new QuestionView(akd.a());
                case 730:
                    return new QuestionView(ake.a());
                case 731:
                    return new QuestionView(akf.a());
                case 732:
                    return new QuestionView(akg.a());
                case 733:
                    return new QuestionView(akh.a());
                case 734:
                    return new QuestionView(aki.a());
                case 735:
                    return new QuestionView(akj.a());
                case 736:
                    return new QuestionView(akk.a(l_bdd_prov));
                case 737:
                    return new QuestionView(akl.a(l_bdd_prov));
                case 738:
                    return new QuestionView(akm.a(l_bdd_prov));
                case 739:
                    return new QuestionView(akn.a());
                case 740:
                    return new QuestionView(ako.a());
                case 741:
                    return new QuestionView(akp.a());
                case 742:
                    return new QuestionView(akq.a());
                case 743:
                    return new QuestionView(akr.a());
                case 744:
                    return new QuestionView(aks.a());
                case 745:
                    return new QuestionView(akt.a(l_prov_station));
                case 746:
                    return new QuestionView(aku.a());
                case 747:
                    return new QuestionView(akv.a(l_prov_station));
                case 748:
                    return new QuestionView(akw.a());
                case 749:
                    return new QuestionView(akx.a());
                case 750:
                    return new QuestionView(aky.a());
                case 751:
                    return new QuestionView(akz.a());
                case 752:
                    return new QuestionView(ala.a());
                case 753:
                    return new QuestionView(alb.a());
                case 754:
                    return new QuestionView(alc.a());
                case 755:
                    return new QuestionView(ald.a(l_prov_station));
                case 756:
                    return new QuestionView(ale.a(l_prov_station));
                case 757:
                    return new QuestionView(alf.a());
                case 758:
                    return new QuestionView(alg.a());
                case 759:
                    return new QuestionView(alh.a());
                case 760:
                    return new QuestionView(ali.a());
                case 761:
                    return new QuestionView(alj.a());
                default:
                    // The message carries the raw page code, not the shifted offset used by the
                    // switch.
                    throw new System.ArgumentException("Le code de la page n'est pas pris en charge" + (int)l_code_page);
            }
        }

        /// <summary>
        /// Image cliquable affichant une aide
        /// </summary>
        public static Image CreateTappableImage(Action action)
        {
            // The action runs on every tap and has no debounce, so a double tap shows the alert
            // twice.
            Image image = CreateIcon();
            TapGestureRecognizer tapGesture = new TapGestureRecognizer();
            tapGesture.Tapped += (sender, e) => action();
            image.GestureRecognizers.Add(tapGesture);
            return image;
        }

        protected static Image CreateIcon()
        {
            Image image = new Image() { Source = StringResources.a(150595) };
            image.WidthRequest = ConstantProvider.f(11);
            image.IsVisible = true;
            return image;
        }

        /// <summary>
        /// Light blue marks controls that failed validation. Default is the normal look that
        /// validation restores on success.
        /// </summary>
        public static Xamarin.Forms.Color COLOR_LITE_BLUE = Xamarin.Forms.Color.FromHex("#E8E9F3");
        public static Xamarin.Forms.Color COLOR_DARK_BLUE = Color.Default;

        public Image infoImage;
        public Image hintImage;
        public Picker optionPicker;
        private Grid choiceGrid;
        private MyEntry valueEntry;
        private MyEntry secondEntry;
        private Editor textEditor;

        /// <summary>
        /// Titres des items et des QCM
        /// </summary>
        public Label titleLabel;
        public Label subtitleLabel;

        //SWITCH
        public List<MySwitch> switches;

        //LISTVIEW
        public MyListView choiceList;
        /// <summary>
        /// This is set while switches are toggled from code, so OnSwitchToggled does not react to
        /// its own changes.
        /// </summary>
        private bool isUpdatingSwitches;
        /// <summary>
        /// This is raised only while SetEntryText writes to an input. Handlers can use it to tell
        /// code-set text from user typing.
        /// </summary>
        private bool isSettingText;
        public bool usesEditor;
        public Image iconImage;
        public StackLayout mainStack;
        /// <summary>
        /// This is -1 until the user picks something. OnSwitchToggled, the picker handler and the
        /// single-choice branch of BuildPickerSection write it.
        /// </summary>
        public int selectedIndex = -1;
        /// <summary>
        /// This is the picker index whose fields were last applied, or -1. The picker handler uses
        /// it to rebuild the previous answer before switching.
        /// </summary>
        public int appliedIndex = -1;
        public FormFactory.Question questionData;

        /// <summary>
        /// The constructor only stores the question. No control exists until BuildLayout runs, so
        /// the entry, switch and picker accessors need BuildLayout first.
        /// </summary>
        public QuestionView(FormFactory.Question question)
        {
            this.questionData = question;
        }

        /// <summary>
        /// Retourne le code de la question (page)
        /// </summary>
        public EState GetState()
        {
            return this.questionData.State;
        }

        public RecordState GetKind()
        {
            return questionData.Kind;
        }

        /// <summary>
        /// Recharge la question et les éléments du sélecteur
        /// </summary>
        public void BuildOptions(Xamarin.Forms.ContentPage page, ProjectReport report)
        {
            // This rebuilds the question from the same page code with the new report and keeps
            // only its data. The picker must already exist, which means BuildPickerSection has
            // run, or Items.Clear throws. The cell text is always null here.
            QuestionView refreshed = Create(this.GetState(), report, null);
            this.questionData = refreshed.questionData;
            FormFactory.Choix[] choices = this.questionData.Choices;
            // The items are cleared and refilled in Choices order, so picker indexes keep matching
            // Choices indexes in ReadAnswer and the change handler.
            optionPicker.Items.Clear();
            for (int index = 0; index < choices.Length; ++index)
            {
                FormFactory.Choix choice = choices[index];
                optionPicker.Items.Add(Holder277.a(choice));
            }
        }

        /// <summary>
        /// Retourne la première case du haut avec le message
        /// </summary>
        public StackLayout BuildLayout(Xamarin.Forms.ContentPage page)
        {
            // The header is always the first child. mainStack is assigned before the layout
            // builders run because each of them appends to mainStack.
            StackLayout header = this.BuildHeader(page);
            StackLayout stackLayout = new StackLayout();
            stackLayout.VerticalOptions = Xamarin.Forms.LayoutOptions.Start;
            stackLayout.Children.Add(header);
            stackLayout.Spacing = ConstantProvider.f(0);
            this.mainStack = stackLayout;
            // With null Choices, the block is the header alone, and ReadAnswer leaves the answer
            // untouched.
            if (this.questionData.Choices != null)
            {
                switch (this.questionData.Layout)
                {
                    case FormFactory.ItemKind.listetext:
                    case FormFactory.ItemKind.listenumerique:
                    case FormFactory.ItemKind.listeimg:
                        this.BuildSwitches(page);
                        break;
                    // This layout builds through aa. GetItemCount and ReadAnswer then expect
                    // choiceList and selectedIndex to be set by it.
                    case FormFactory.ItemKind.listElementTravaux:
                        this.aa(page);
                        break;
                    // Layouts other than those listed get no answer controls here. ReadAnswer
                    // still routes them to the picker path, where a missing picker counts as index
                    // 0.
                    case FormFactory.ItemKind.multipleChoix:
                        this.BuildPickerSection(page);
                        break;
                }
            }
            return mainStack;
        }

        /// <summary>
        /// Composant texte seul sans saisie et sans réponse
        /// </summary>
        public StackLayout BuildHeader(Xamarin.Forms.ContentPage page)
        {
            StackLayout header = new StackLayout() { Orientation = StackOrientation.Horizontal };
            header.Padding = Constants.PADDING;
            header.BackgroundColor = Constants.COLOR_BACKGROUND_QUESTION;
            // The info icon appears only when the question has a hint, so infoImage stays null
            // otherwise.
            if (this.questionData.Hint != null)
            {
                infoImage = CreateTappableImage(() => page.DisplayAlert("", this.questionData.Hint, StringResources.a(16137)));
                header.Children.Add(infoImage);
            }
            Forms9Patch.Label questionLabel = new Forms9Patch.Label
            {
                HtmlText = (int)StringTable.DefaultFlags >= 2 ? string.Format(StringResources.a(150655), (object)this.questionData.State, (object)this.questionData.Text) : this.questionData.Text,
                FontSize = Constants.FONTSIZE_NORMAL,
                VerticalOptions = Xamarin.Forms.LayoutOptions.Center,
                LineBreakMode = Xamarin.Forms.LineBreakMode.WordWrap
            };
            // Links in the HTML text open through the device, so each Href must be an absolute URI
            // or the Uri constructor throws.
            questionLabel.ActionTagTapped += (sender, e) => Xamarin.Forms.Device.OpenUri(new Uri(e.Href));
            header.Children.Add(questionLabel);
            return header;
        }

        /// <summary>
        /// Index 1 means the first input, which is the Editor when usesEditor is set and the
        /// single-line entry otherwise. Any other index means the second entry. The result is null
        /// when the chosen input was never created.
        /// </summary>
        public string GetEntryText(int index)
        {
            if (index == 1)
            {
                if (usesEditor)
                {
                    if (textEditor == null)
                        return (string)null;
                    else
                        return textEditor.Text;
                }
                else
                {
                    if (valueEntry == null)
                        return (string)null;
                    else
                        return valueEntry.Text;
                }
            }
            else
            {
                if (secondEntry == null)
                    return (string)null;
                else
                    return secondEntry.Text;
            }
        }

        /// <summary>
        /// Permet de changer la valeur du texte selon le numéro étape
        /// </summary>
        public void SetEntryText(int index, string text)
        {
            // The flag is cleared after the write. If a setter throws, it stays true, because
            // there is no try/finally.
            this.isSettingText = true;
            // Unlike GetEntryText, this and the helpers below assume the target input exists and
            // throw on null. Call IsEntryMissing first when unsure.
            if (index != 1)
                secondEntry.Text = text;
            else if (usesEditor)
                textEditor.Text = text;
            else
                valueEntry.Text = text;
            isSettingText = false;
        }

        /// <summary>
        /// Méthode qui affiche ou non selon l'étape 
        /// </summary>
        private void SetEntryVisible(int index, bool visible)
        {
            if (index != 1)
                secondEntry.IsVisible = visible;
            else if (usesEditor)
                textEditor.IsVisible = visible;
            else
                valueEntry.IsVisible = visible;
        }

        /// <summary>
        /// Permet de savoir si étape est visible ou non
        /// </summary>
        private bool IsEntryVisible(int index)
        {
            if (index != 1)
                return this.secondEntry.IsVisible;
            else if (usesEditor)
                return this.textEditor.IsVisible;
            else
                return this.valueEntry.IsVisible;
        }

        /// <summary>
        /// Retourne le cadre de saisie de l'étape
        /// </summary>
        private BindableObject GetEntryElement(int index)
        {
            if (index != 1)
                return this.secondEntry;
            else if (usesEditor)
                return (BindableObject)this.textEditor;
            else
                return (BindableObject)this.valueEntry;
        }

        /// <summary>
        /// Change le texte indicatif du cadre de saisie
        /// </summary>
        private void SetEntryPlaceholder(int index, string placeholder)
        {
            if (index != 1)
            {
                secondEntry.Placeholder = placeholder;
                return;
            }
            // The Editor has no placeholder, so on the first index with an Editor the call does
            // nothing.
            if (usesEditor)
                return;
            valueEntry.Placeholder = placeholder;
        }

        /// <summary>
        /// Indique si le cadre de saisie n'existe pas
        /// </summary>
        public bool IsEntryMissing(int index)
        {
            if (index != 1)
                return (object)this.secondEntry == null;
            else if (usesEditor)
                return (object)this.textEditor == null;
            else
                return (object)this.valueEntry == null;
        }

        /// <summary>
        /// Change la couleur de fond du cadre de saisie
        /// </summary>
        private void SetEntryColor(int index, Color color)
        {
            if (index != 1)
                this.secondEntry.BackgroundColor = color;
            else if (usesEditor)
                this.textEditor.BackgroundColor = color;
            else
                this.valueEntry.BackgroundColor = color;
        }

        /// <summary>
        /// Maps is the only kind that uses the multi-line Editor and sets usesEditor, which
        /// switches every index-1 accessor to it. The placeholder argument applies only to Volt,
        /// and only when non-null. Every other kind has a fixed placeholder.
        /// </summary>
        private void CreateInput(FormFactory.ChoiceField fieldType, string placeholder)
        {
            switch (fieldType)
            {
                case FormFactory.ChoiceField.Maps:
                    this.usesEditor = true;
                    // usesEditor is never reset to false, so once a Maps field is created, index 1
                    // keeps pointing at the Editor.
                    this.textEditor = new Editor()
                    {
                        VerticalOptions = Xamarin.Forms.LayoutOptions.Center,
                        HorizontalOptions = Xamarin.Forms.LayoutOptions.FillAndExpand,
                        HeightRequest = ConstantProvider.f(12)
                    };
                    break;
                case FormFactory.ChoiceField.Volt:
                    this.valueEntry = new MyEntry() { Placeholder = placeholder ?? StringResources.a(150644), VerticalOptions = Xamarin.Forms.LayoutOptions.Center, WidthRequest = ConstantProvider.f(13) };
                    break;
                case FormFactory.ChoiceField.Puissance:
                    this.valueEntry = new MyEntry() { Placeholder = StringResources.a(150630), VerticalOptions = Xamarin.Forms.LayoutOptions.Center, WidthRequest = ConstantProvider.f(13) };
                    break;
                default:
                    // Only the default kind asks for the numeric keyboard.
                    this.valueEntry = new MyEntry() { Placeholder = StringResources.a(150550), IsNumericKeyboard = true, VerticalOptions = Xamarin.Forms.LayoutOptions.Center, WidthRequest = ConstantProvider.f(14) };
                    break;
            }
        }

        public void SetSwitchToggled(Xamarin.Forms.Switch mySwitch, bool toggled)
        {
            // The flag makes OnSwitchToggled ignore the Toggled event raised by this write. It
            // also stops the nested clearing loops while the flag is up.
            this.isUpdatingSwitches = true;
            // The write happens only on a real change, so no needless Toggled event fires.
            if (mySwitch.IsToggled != toggled)
                mySwitch.IsToggled = toggled;
            this.isUpdatingSwitches = false;
        }

        /// <summary>
        /// This ORs the ChoiceId of every toggled switch into answer.Id, so ids act as bit flags.
        /// For example, ids 1 and 4 toggled give Id 5. q is also called once per toggled choice, in
        /// Choices order. The answer is not reset first, so the caller must pass a fresh one.
        /// </summary>
        protected void ApplySelection(ref QuestionView.Answer answer, bool isOptional, bool allowMultiple)
        {
            if (this.switches == null)
                return;
            // Every switch is reset to the normal colour first, so a past error highlight clears
            // once the input becomes valid.
            foreach (MySwitch mySwitch in this.switches)
                mySwitch.BackgroundColor = COLOR_DARK_BLUE;
            int index = 0;
            int toggledCount = 0;
            bool hasExclusiveChoice = false;
            foreach (MySwitch mySwitch in this.switches)
            {
                if (mySwitch.IsToggled)
                {
                    toggledCount += 1;
                    if (!this.questionData.Choices[index].allowMultiple)
                        hasExclusiveChoice = true;
                    answer.Id |= this.questionData.Choices[index].ChoiceId;
                    this.q(ref answer, this.questionData.Choices[index]);
                }
                index += 1;
            }
            // The input is rejected in three cases: nothing toggled on a required question, two or
            // more toggled when any of them is exclusive, or two or more on a layout that
            // disallows multiple. All switches are highlighted and it throws. By then answer.Id
            // has already been modified.
            if ((!isOptional && toggledCount <= 0) || (hasExclusiveChoice && toggledCount >= 2) || (!allowMultiple && toggledCount >= 2))
            {
                foreach (MySwitch mySwitch in this.switches)
                    mySwitch.BackgroundColor = COLOR_LITE_BLUE;
                throw new ArgumentException(InputValidator.NegativeValueMessage);
            }
        }

        /// <summary>
        /// Without a picker this returns 0, so the caller reads the first choice.
        /// </summary>
        protected int GetSelectedPickerIndex(bool isOptional)
        {
            if (this.optionPicker == null)
                return 0;
            int selected = this.optionPicker.SelectedIndex;
            // The picker is highlighted before validation. If the validator throws, the highlight
            // stays. It is cleared only when validation passes.
            this.optionPicker.BackgroundColor = COLOR_LITE_BLUE;
            // Optional questions skip validation and can return -1, which the caller treats as no
            // answer.
            if (!isOptional)
                AnswerValidator.a(selected);
            this.optionPicker.BackgroundColor = COLOR_DARK_BLUE;
            return selected;
        }

        public void ReadAnswer(ref QuestionView.Answer answer)
        {
            if (this.questionData.Choices == null)
                return;
            switch (this.questionData.Layout)
            {
                case FormFactory.ItemKind.listetext:
                case FormFactory.ItemKind.listenumerique:
                case FormFactory.ItemKind.listeimg:
                    // The question counts as optional when it is not visible. Several switches may
                    // be on only in the listetext layout.
                    this.ApplySelection(ref answer, !this.questionData.IsVisible, this.questionData.Layout == FormFactory.ItemKind.listetext);
                    break;
                case FormFactory.ItemKind.listElementTravaux:
                    // Here the validator runs only when the question is visible. A -1 selection
                    // then leaves answer.Id unchanged.
                    if (this.questionData.IsVisible)
                        AnswerValidator.a(this.selectedIndex);
                    if (this.selectedIndex >= 0)
                    {
                        answer.Id = this.questionData.Choices[this.selectedIndex].ChoiceId;
                    }
                    break;
                default:
                    // The picker path also covers every layout not listed above.
                    int pickedIndex = this.GetSelectedPickerIndex(!this.questionData.IsVisible);
                    if (pickedIndex >= 0)
                    {
                        FormFactory.Choix choice = this.questionData.Choices[pickedIndex];
                        answer.Id = choice.ChoiceId;
                        this.q(ref answer, choice);
                    }
                    break;
            }
        }

        protected void BuildSwitches(Xamarin.Forms.ContentPage page)
        {
            this.switches = new List<MySwitch>();
            FormFactory.Choix[] choices = this.questionData.Choices;
            for (int index = 0; index < choices.Length; ++index)
            {
                FormFactory.Choix choice = choices[index];
                StackLayout container = new StackLayout() { Orientation = StackOrientation.Vertical };
                // The first row gets full top padding and the last row full bottom padding. Inner
                // edges get half, so two neighbouring rows add up to one full gap. With
                // PADDING_SIZE 10, the inner edges are 5 + 5.
                container.Padding = new Thickness(
                    Constants.PADDING_SIZE,
                    index == 0 ? Constants.PADDING_SIZE : Constants.PADDING_SIZE / 2,
                    Constants.PADDING_SIZE,
                    index == this.questionData.Choices.Length - 1 ? Constants.PADDING_SIZE : Constants.PADDING_SIZE / 2);
                StackLayout row = new StackLayout() { Orientation = StackOrientation.Horizontal };
                Forms9Patch.Label choiceLabel = new Forms9Patch.Label
                {
                    FontSize = Constants.FONTSIZE_NORMAL,
                    VerticalOptions = Xamarin.Forms.LayoutOptions.Center,
                    LineBreakMode = Xamarin.Forms.LineBreakMode.WordWrap,
                    HtmlText = Holder277.a(choice)
                };
                // Each switch stores its own index, so OnSwitchToggled can map it back to Choices
                // and to the switches list. Both are built in the same order.
                MySwitch mySwitch = new MySwitch(index) { VerticalOptions = Xamarin.Forms.LayoutOptions.Center, HorizontalOptions = Xamarin.Forms.LayoutOptions.Start };
                this.switches.Add(mySwitch);
                mySwitch.Toggled += new EventHandler<Xamarin.Forms.ToggledEventArgs>(this.OnSwitchToggled);
                row.Children.Add(mySwitch);
                row.Children.Add(choiceLabel);
                // The info icon shows only when the choice has non-empty help text. The lambda
                // captures this loop's choice.
                if (!string.IsNullOrEmpty(alp.a(choice)))
                {
                    Image infoIcon = CreateTappableImage(() => page.DisplayAlert(Holder247.a(Holder277.a(choice)), alp.a(choice), StringResources.a(16137)));
                    row.Children.Add(infoIcon);
                }
                container.Children.Add(row);
                // Extra inputs are laid out under the row only for choices that have fields. s
                // receives the switch, so it can tie the fields to it.
                if (choice.fields != null)
                {
                    StackLayout child = new StackLayout()
                    {
                        Orientation = StackOrientation.Horizontal
                    };
                    this.s(child, choice, mySwitch);
                    container.Children.Add(child);
                }
                this.mainStack.Children.Add(container);
            }
        }

        /// <summary>
        /// Turning a switch off does nothing here, and selectedIndex keeps its last value.
        /// </summary>
        private void OnSwitchToggled(object sender, object e)
        {
            MySwitch toggledSwitch = sender as MySwitch;
            if (!toggledSwitch.IsToggled)
                return;

            // A multi-allowed choice in listetext clears the exclusive choices. Other
            // multi-allowed choices stay on, except in the special kind below.
            if (this.questionData.Layout == FormFactory.ItemKind.listetext && this.questionData.Choices[toggledSwitch.index].allowMultiple)
            {
                bool resetMultiple = false;
                MySwitch l_swi = null;
                // For this kind, the first toggled choice with ChoiceId 1 acts as an anchor. If
                // some other switch was turned on, or no anchor is on, the other multi-allowed
                // switches are also cleared. The anchor and the new switch are kept.
                if ((int)this.questionData.Kind == ConstantProvider.c(26))
                {
                    int switchIndex = 0;
                    foreach (FormFactory.Choix choice in this.questionData.Choices)
                    {
                        if (l_swi == null)
                        {
                            if ((int)choice.ChoiceId == 1)
                            {
                                if (switches[switchIndex].IsToggled)
                                    l_swi = switches[switchIndex];
                            }
                        }
                        ++switchIndex;
                    }
                    resetMultiple = (MySwitch)(object)l_swi != toggledSwitch;
                }
                for (int index = 0; index < this.questionData.Choices.Length; ++index)
                {
                    FormFactory.Choix choice = questionData.Choices[index];
                    // While SetSwitchToggled runs, nested events skip the whole loop, so clearing
                    // one switch does not cascade.
                    if (this.isUpdatingSwitches)
                        continue;
                    if (choice.allowMultiple && (!resetMultiple || (object)switches[index] == (object)toggledSwitch || (object)switches[index] == (object)l_swi))
                        continue;
                    this.SetSwitchToggled(switches[index], false);
                }
            }
            else
            {
                // Turning on an exclusive choice, or any choice outside listetext, clears every
                // other switch.
                foreach (MySwitch otherSwitch in switches)
                {
                    if (!this.isUpdatingSwitches && (object)otherSwitch != (object)toggledSwitch)
                    {
                        this.SetSwitchToggled(otherSwitch, false);
                    }
                }
            }
            this.selectedIndex = toggledSwitch.index;
        }

        protected void BuildPickerSection(Xamarin.Forms.ContentPage page)
        {
            StackLayout section = new StackLayout() { Orientation = StackOrientation.Horizontal };
            section.Padding = Constants.PADDING;
            // The alert reads selectedIndex at tap time. The icon starts hidden, and showing it is
            // left to code that knows a choice is selected.
            hintImage = CreateTappableImage(() => page.DisplayAlert(
                Holder247.a(Holder277.a(this.questionData.Choices[this.selectedIndex])),
                alp.a(this.questionData.Choices[this.selectedIndex]),
                StringResources.a(16137)));
            hintImage.IsVisible = false;
            section.Children.Add(hintImage);
            // A picker is built when there are several choices, or one choice with no fields. A
            // single choice with fields is shown directly and counts as selected. With no choices,
            // an empty picker is shown.
            if (this.questionData.Choices.Length > 1 || (this.questionData.Choices.Length == 1 && this.questionData.Choices[0].fields == null))
            {
                optionPicker = new AutoMeasurePicker() { Title = StringResources.a(150541), VerticalOptions = Xamarin.Forms.LayoutOptions.Center, HorizontalOptions = Xamarin.Forms.LayoutOptions.Start };
                optionPicker.SelectedIndexChanged += (sender, e) =>
                {
                    Picker picker = (Picker)sender;
                    // Clearing the selection to -1 also forgets the applied choice, so the next
                    // pick starts from an empty previous answer.
                    this.selectedIndex = picker.SelectedIndex;
                    if (this.selectedIndex == -1)
                    {
                        this.appliedIndex = -1;
                        return;
                    }
                    // The previous answer is read before s runs for the new choice, so OnSelect
                    // sees the values of the choice being left.
                    QuestionView.Answer previousAnswer;
                    if (this.appliedIndex == -1)
                    {
                        previousAnswer = new QuestionView.Answer();
                    }
                    else
                    {
                        previousAnswer = new QuestionView.Answer()
                        {
                            FirstText = this.GetEntryText(1),
                            SecondText = this.GetEntryText(2),
                            Id = this.questionData.Choices[this.appliedIndex].ChoiceId
                        };
                    }
                    this.s(section, this.questionData.Choices[this.selectedIndex], null);
                    if (this.questionData.OnSelect != null)
                        this.questionData.OnSelect(this, previousAnswer);
                    // This is updated only after OnSelect, so the handler can still tell the old
                    // choice from the new one.
                    this.appliedIndex = this.selectedIndex;
                };
                FormFactory.Choix[] choices = this.questionData.Choices;
                for (int index = 0; index < choices.Length; ++index)
                {
                    optionPicker.Items.Add(Holder277.a(choices[index]));
                }
                section.Children.Add(optionPicker);
            }
            else if (this.questionData.Choices.Length != 0)
            {
                // With one choice that has fields, there is no picker. The choice is taken as
                // selected and its fields are built at once.
                selectedIndex = 0;
                this.s(section, this.questionData.Choices[0], null);
            }
            else
            {
                this.optionPicker = new AutoMeasurePicker() { Title = StringResources.a(150584), VerticalOptions = Xamarin.Forms.LayoutOptions.Center, HorizontalOptions = Xamarin.Forms.LayoutOptions.Start };
                // With no choices, one empty Choix is put in place, so index 0 used by ReadAnswer
                // and GetItemCount points at a real entry. Note that this changes questionData.
                this.questionData.Choices = new FormFactory.Choix[1]
                {
                    new FormFactory.Choix()
                };
                section.Children.Add(this.optionPicker);
            }
            this.mainStack.Children.Add(section);
        }

        /// <summary>
        /// This needs the controls of the current layout. It throws on null when BuildLayout has
        /// not run or Choices was null.
        /// </summary>
        public int GetItemCount()
        {
            switch (this.questionData.Layout)
            {
                case FormFactory.ItemKind.listetext:
                case FormFactory.ItemKind.listenumerique:
                case FormFactory.ItemKind.listeimg:
                    // The switch lists are built once per layout, so this equals Choices.Length.
                    return this.switches.Count;
                case FormFactory.ItemKind.listElementTravaux:
                    // The count covers only the items that are Choix. Other entries in the source
                    // are ignored.
                    return this.choiceList.ItemsSource.OfType<FormFactory.Choix>().Count();
                default:
                    return this.optionPicker.Items.Count;
            }
        }

        /// <summary>
        /// An Id of 0 with all texts null means no answer, as checked by IsUnset. Id holds OR-ed
        /// choice flags for switch lists and a single ChoiceId otherwise.
        /// </summary>
        public struct Answer
        {
            public FieldFlags Id;
            public string FirstText;
            public string SecondText;
            public string ThirdText;

            public int IdNumber
            {
                get
                {
                    return (int)this.Id;
                }
            }

            public int FirstNumber
            {
                get
                {
                    // int.Parse throws on null, empty or non-integer text. Callers must know the
                    // field was filled with an integer.
                    return int.Parse(this.FirstText);
                }
            }

            public int SecondNumber
            {
                get
                {
                    return int.Parse(this.SecondText);
                }
            }

            public float FirstDecimal
            {
                get
                {
                    // Decimal text goes through Holder152, not float.Parse. Keep the two
                    // properties consistent when changing either.
                    return Holder152.a(this.FirstText);
                }
            }

            public float SecondDecimal
            {
                get
                {
                    return Holder152.a(this.SecondText);
                }
            }

            public bool IsUnset()
            {
                // ThirdText counts too, so an answer holding only a third value is not treated as
                // unset.
                return (int)this.Id == 0 && this.FirstText == null && this.SecondText == null && this.ThirdText == null;
            }
        }
    }
}
