<tr id="ctl04_TodouhukenRow"><td><strong>Šò•ŒŒ§</strong><ul></ul></td></tr>
