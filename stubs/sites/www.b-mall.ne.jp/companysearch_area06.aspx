<tr id="ctl04_TodouhukenRow"><td><strong>ŽRŒ`Œ§</strong><ul></ul></td></tr>
