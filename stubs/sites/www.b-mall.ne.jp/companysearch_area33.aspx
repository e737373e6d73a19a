<tr id="ctl04_TodouhukenRow"><td><strong>‰ªŽRŒ§</strong><ul></ul></td></tr>
